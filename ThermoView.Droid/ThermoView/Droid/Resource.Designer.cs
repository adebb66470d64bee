#pragma warning disable 1591

namespace ThermoView.Droid {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::OxyPlot.Xamarin.Forms.Platform.Android.Resource.String.ApplicationName = global::ThermoView.Droid.Resource.String.ApplicationName;
			global::OxyPlot.Xamarin.Forms.Platform.Android.Resource.String.Hello = global::ThermoView.Droid.Resource.String.Hello;
			global::OxyPlot.Xamarin.Forms.Platform.Android.Resource.String.library_name = global::ThermoView.Droid.Resource.String.library_name;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.centered = global::ThermoView.Droid.Resource.Attribute.centered;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.clipPadding = global::ThermoView.Droid.Resource.Attribute.clipPadding;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.fadeDelay = global::ThermoView.Droid.Resource.Attribute.fadeDelay;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.fadeLength = global::ThermoView.Droid.Resource.Attribute.fadeLength;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.fades = global::ThermoView.Droid.Resource.Attribute.fades;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.fillColor = global::ThermoView.Droid.Resource.Attribute.fillColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.footerColor = global::ThermoView.Droid.Resource.Attribute.footerColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.footerIndicatorHeight = global::ThermoView.Droid.Resource.Attribute.footerIndicatorHeight;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.footerIndicatorStyle = global::ThermoView.Droid.Resource.Attribute.footerIndicatorStyle;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.footerIndicatorUnderlinePadding = global::ThermoView.Droid.Resource.Attribute.footerIndicatorUnderlinePadding;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.footerLineHeight = global::ThermoView.Droid.Resource.Attribute.footerLineHeight;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.footerPadding = global::ThermoView.Droid.Resource.Attribute.footerPadding;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.gapWidth = global::ThermoView.Droid.Resource.Attribute.gapWidth;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.linePosition = global::ThermoView.Droid.Resource.Attribute.linePosition;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.lineWidth = global::ThermoView.Droid.Resource.Attribute.lineWidth;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.pageColor = global::ThermoView.Droid.Resource.Attribute.pageColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.radius = global::ThermoView.Droid.Resource.Attribute.radius;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.selectedBold = global::ThermoView.Droid.Resource.Attribute.selectedBold;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.selectedColor = global::ThermoView.Droid.Resource.Attribute.selectedColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.snap = global::ThermoView.Droid.Resource.Attribute.snap;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.strokeColor = global::ThermoView.Droid.Resource.Attribute.strokeColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.strokeWidth = global::ThermoView.Droid.Resource.Attribute.strokeWidth;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.titlePadding = global::ThermoView.Droid.Resource.Attribute.titlePadding;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.topPadding = global::ThermoView.Droid.Resource.Attribute.topPadding;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.unselectedColor = global::ThermoView.Droid.Resource.Attribute.unselectedColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Attribute.vpiCirclePageIndicatorStyle = global::ThermoView.Droid.Resource.Attribute.vpiCirclePageIndicatorStyle;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Boolean.default_circle_indicator_centered = global::ThermoView.Droid.Resource.Boolean.default_circle_indicator_centered;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Boolean.default_circle_indicator_snap = global::ThermoView.Droid.Resource.Boolean.default_circle_indicator_snap;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Color.default_circle_indicator_fill_color = global::ThermoView.Droid.Resource.Color.default_circle_indicator_fill_color;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Color.default_circle_indicator_page_color = global::ThermoView.Droid.Resource.Color.default_circle_indicator_page_color;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Color.default_circle_indicator_stroke_color = global::ThermoView.Droid.Resource.Color.default_circle_indicator_stroke_color;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Dimension.default_circle_indicator_radius = global::ThermoView.Droid.Resource.Dimension.default_circle_indicator_radius;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Dimension.default_circle_indicator_stroke_width = global::ThermoView.Droid.Resource.Dimension.default_circle_indicator_stroke_width;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Id.bottom = global::ThermoView.Droid.Resource.Id.bottom;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Id.none = global::ThermoView.Droid.Resource.Id.none;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Id.top = global::ThermoView.Droid.Resource.Id.top;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Id.triangle = global::ThermoView.Droid.Resource.Id.triangle;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Id.underline = global::ThermoView.Droid.Resource.Id.underline;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Integer.default_circle_indicator_orientation = global::ThermoView.Droid.Resource.Integer.default_circle_indicator_orientation;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.String.ApplicationName = global::ThermoView.Droid.Resource.String.ApplicationName;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.String.Hello = global::ThermoView.Droid.Resource.String.Hello;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.String.library_name = global::ThermoView.Droid.Resource.String.library_name;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.CirclePageIndicator = global::ThermoView.Droid.Resource.Styleable.CirclePageIndicator;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.CirclePageIndicator_android_background = global::ThermoView.Droid.Resource.Styleable.CirclePageIndicator_android_background;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.CirclePageIndicator_android_orientation = global::ThermoView.Droid.Resource.Styleable.CirclePageIndicator_android_orientation;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.CirclePageIndicator_centered = global::ThermoView.Droid.Resource.Styleable.CirclePageIndicator_centered;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.CirclePageIndicator_fillColor = global::ThermoView.Droid.Resource.Styleable.CirclePageIndicator_fillColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.CirclePageIndicator_pageColor = global::ThermoView.Droid.Resource.Styleable.CirclePageIndicator_pageColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.CirclePageIndicator_radius = global::ThermoView.Droid.Resource.Styleable.CirclePageIndicator_radius;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.CirclePageIndicator_snap = global::ThermoView.Droid.Resource.Styleable.CirclePageIndicator_snap;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.CirclePageIndicator_strokeColor = global::ThermoView.Droid.Resource.Styleable.CirclePageIndicator_strokeColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.CirclePageIndicator_strokeWidth = global::ThermoView.Droid.Resource.Styleable.CirclePageIndicator_strokeWidth;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.LinePageIndicator = global::ThermoView.Droid.Resource.Styleable.LinePageIndicator;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.LinePageIndicator_android_background = global::ThermoView.Droid.Resource.Styleable.LinePageIndicator_android_background;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.LinePageIndicator_centered = global::ThermoView.Droid.Resource.Styleable.LinePageIndicator_centered;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.LinePageIndicator_gapWidth = global::ThermoView.Droid.Resource.Styleable.LinePageIndicator_gapWidth;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.LinePageIndicator_lineWidth = global::ThermoView.Droid.Resource.Styleable.LinePageIndicator_lineWidth;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.LinePageIndicator_selectedColor = global::ThermoView.Droid.Resource.Styleable.LinePageIndicator_selectedColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.LinePageIndicator_strokeWidth = global::ThermoView.Droid.Resource.Styleable.LinePageIndicator_strokeWidth;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.LinePageIndicator_unselectedColor = global::ThermoView.Droid.Resource.Styleable.LinePageIndicator_unselectedColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_android_background = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_android_background;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_android_textColor = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_android_textColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_android_textSize = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_android_textSize;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_clipPadding = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_clipPadding;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_footerColor = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_footerColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_footerIndicatorHeight = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_footerIndicatorHeight;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_footerIndicatorStyle = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_footerIndicatorStyle;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_footerIndicatorUnderlinePadding = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_footerIndicatorUnderlinePadding;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_footerLineHeight = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_footerLineHeight;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_footerPadding = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_footerPadding;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_linePosition = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_linePosition;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_selectedBold = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_selectedBold;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_selectedColor = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_selectedColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_titlePadding = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_titlePadding;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.TitlePageIndicator_topPadding = global::ThermoView.Droid.Resource.Styleable.TitlePageIndicator_topPadding;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.UnderlinePageIndicator = global::ThermoView.Droid.Resource.Styleable.UnderlinePageIndicator;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.UnderlinePageIndicator_android_background = global::ThermoView.Droid.Resource.Styleable.UnderlinePageIndicator_android_background;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.UnderlinePageIndicator_fadeDelay = global::ThermoView.Droid.Resource.Styleable.UnderlinePageIndicator_fadeDelay;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.UnderlinePageIndicator_fadeLength = global::ThermoView.Droid.Resource.Styleable.UnderlinePageIndicator_fadeLength;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.UnderlinePageIndicator_fades = global::ThermoView.Droid.Resource.Styleable.UnderlinePageIndicator_fades;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.UnderlinePageIndicator_selectedColor = global::ThermoView.Droid.Resource.Styleable.UnderlinePageIndicator_selectedColor;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.ViewPagerIndicator = global::ThermoView.Droid.Resource.Styleable.ViewPagerIndicator;
			global::CaveBirdLabs.Forms.Platform.Android.Resource.Styleable.ViewPagerIndicator_vpiCirclePageIndicatorStyle = global::ThermoView.Droid.Resource.Styleable.ViewPagerIndicator_vpiCirclePageIndicatorStyle;
			global::Xamarin.Forms.Platform.Resource.String.ApplicationName = global::ThermoView.Droid.Resource.String.ApplicationName;
			global::Xamarin.Forms.Platform.Resource.String.Hello = global::ThermoView.Droid.Resource.String.Hello;
			global::XLabs.Forms.Resource.Color.calendar_active_month_bg = global::ThermoView.Droid.Resource.Color.calendar_active_month_bg;
			global::XLabs.Forms.Resource.Color.calendar_bg = global::ThermoView.Droid.Resource.Color.calendar_bg;
			global::XLabs.Forms.Resource.Color.calendar_divider = global::ThermoView.Droid.Resource.Color.calendar_divider;
			global::XLabs.Forms.Resource.Color.calendar_highlighted_day_bg = global::ThermoView.Droid.Resource.Color.calendar_highlighted_day_bg;
			global::XLabs.Forms.Resource.Color.calendar_inactive_month_bg = global::ThermoView.Droid.Resource.Color.calendar_inactive_month_bg;
			global::XLabs.Forms.Resource.Color.calendar_selected_day_bg = global::ThermoView.Droid.Resource.Color.calendar_selected_day_bg;
			global::XLabs.Forms.Resource.Color.calendar_selected_range_bg = global::ThermoView.Droid.Resource.Color.calendar_selected_range_bg;
			global::XLabs.Forms.Resource.Color.calendar_text_active = global::ThermoView.Droid.Resource.Color.calendar_text_active;
			global::XLabs.Forms.Resource.Color.calendar_text_inactive = global::ThermoView.Droid.Resource.Color.calendar_text_inactive;
			global::XLabs.Forms.Resource.Color.calendar_text_selected = global::ThermoView.Droid.Resource.Color.calendar_text_selected;
			global::XLabs.Forms.Resource.Color.calendar_text_selector = global::ThermoView.Droid.Resource.Color.calendar_text_selector;
			global::XLabs.Forms.Resource.Color.calendar_text_unselectable = global::ThermoView.Droid.Resource.Color.calendar_text_unselectable;
			global::XLabs.Forms.Resource.Dimension.calendar_day_headers_paddingbottom = global::ThermoView.Droid.Resource.Dimension.calendar_day_headers_paddingbottom;
			global::XLabs.Forms.Resource.Dimension.calendar_month_title_bottommargin = global::ThermoView.Droid.Resource.Dimension.calendar_month_title_bottommargin;
			global::XLabs.Forms.Resource.Dimension.calendar_month_topmargin = global::ThermoView.Droid.Resource.Dimension.calendar_month_topmargin;
			global::XLabs.Forms.Resource.Dimension.calendar_text_medium = global::ThermoView.Droid.Resource.Dimension.calendar_text_medium;
			global::XLabs.Forms.Resource.Dimension.calendar_text_small = global::ThermoView.Droid.Resource.Dimension.calendar_text_small;
			global::XLabs.Forms.Resource.Drawable.ad16 = global::ThermoView.Droid.Resource.Drawable.ad16;
			global::XLabs.Forms.Resource.Drawable.calendar_bg_selector = global::ThermoView.Droid.Resource.Drawable.calendar_bg_selector;
			global::XLabs.Forms.Resource.Id.calendar_grid = global::ThermoView.Droid.Resource.Id.calendar_grid;
			global::XLabs.Forms.Resource.Id.calendar_view = global::ThermoView.Droid.Resource.Id.calendar_view;
			global::XLabs.Forms.Resource.Id.left_arrow = global::ThermoView.Droid.Resource.Id.left_arrow;
			global::XLabs.Forms.Resource.Id.right_arrow = global::ThermoView.Droid.Resource.Id.right_arrow;
			global::XLabs.Forms.Resource.Id.title = global::ThermoView.Droid.Resource.Id.title;
			global::XLabs.Forms.Resource.Layout.calendar_pager_layout = global::ThermoView.Droid.Resource.Layout.calendar_pager_layout;
			global::XLabs.Forms.Resource.Layout.calendar_picker = global::ThermoView.Droid.Resource.Layout.calendar_picker;
			global::XLabs.Forms.Resource.Layout.dialog = global::ThermoView.Droid.Resource.Layout.dialog;
			global::XLabs.Forms.Resource.Layout.month = global::ThermoView.Droid.Resource.Layout.month;
			global::XLabs.Forms.Resource.Layout.week = global::ThermoView.Droid.Resource.Layout.week;
			global::XLabs.Forms.Resource.String.ApplicationName = global::ThermoView.Droid.Resource.String.ApplicationName;
			global::XLabs.Forms.Resource.String.Hello = global::ThermoView.Droid.Resource.String.Hello;
			global::XLabs.Forms.Resource.String.day_name_format = global::ThermoView.Droid.Resource.String.day_name_format;
			global::XLabs.Forms.Resource.String.full_date_format = global::ThermoView.Droid.Resource.String.full_date_format;
			global::XLabs.Forms.Resource.String.invalid_date = global::ThermoView.Droid.Resource.String.invalid_date;
			global::XLabs.Forms.Resource.String.library_name = global::ThermoView.Droid.Resource.String.library_name;
			global::XLabs.Forms.Resource.String.month_name_format = global::ThermoView.Droid.Resource.String.month_name_format;
			global::XLabs.Forms.Resource.Style.CalendarCell = global::ThermoView.Droid.Resource.Style.CalendarCell;
			global::XLabs.Forms.Resource.Style.CalendarCell_CalendarDate = global::ThermoView.Droid.Resource.Style.CalendarCell_CalendarDate;
			global::XLabs.Forms.Resource.Style.CalendarCell_DayHeader = global::ThermoView.Droid.Resource.Style.CalendarCell_DayHeader;
			global::XLabs.Forms.Resource.Style.CalendarTitle = global::ThermoView.Droid.Resource.Style.CalendarTitle;
			global::XLabs.Platform.Resource.String.ApplicationName = global::ThermoView.Droid.Resource.String.ApplicationName;
			global::XLabs.Platform.Resource.String.Hello = global::ThermoView.Droid.Resource.String.Hello;
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010001
			public const int centered = 2130771969;
			
			// aapt resource value: 0x7f01000c
			public const int clipPadding = 2130771980;
			
			// aapt resource value: 0x7f010018
			public const int fadeDelay = 2130771992;
			
			// aapt resource value: 0x7f010019
			public const int fadeLength = 2130771993;
			
			// aapt resource value: 0x7f010017
			public const int fades = 2130771991;
			
			// aapt resource value: 0x7f010005
			public const int fillColor = 2130771973;
			
			// aapt resource value: 0x7f01000d
			public const int footerColor = 2130771981;
			
			// aapt resource value: 0x7f010010
			public const int footerIndicatorHeight = 2130771984;
			
			// aapt resource value: 0x7f01000f
			public const int footerIndicatorStyle = 2130771983;
			
			// aapt resource value: 0x7f010011
			public const int footerIndicatorUnderlinePadding = 2130771985;
			
			// aapt resource value: 0x7f01000e
			public const int footerLineHeight = 2130771982;
			
			// aapt resource value: 0x7f010012
			public const int footerPadding = 2130771986;
			
			// aapt resource value: 0x7f01000b
			public const int gapWidth = 2130771979;
			
			// aapt resource value: 0x7f010013
			public const int linePosition = 2130771987;
			
			// aapt resource value: 0x7f01000a
			public const int lineWidth = 2130771978;
			
			// aapt resource value: 0x7f010006
			public const int pageColor = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int radius = 2130771975;
			
			// aapt resource value: 0x7f010014
			public const int selectedBold = 2130771988;
			
			// aapt resource value: 0x7f010002
			public const int selectedColor = 2130771970;
			
			// aapt resource value: 0x7f010008
			public const int snap = 2130771976;
			
			// aapt resource value: 0x7f010009
			public const int strokeColor = 2130771977;
			
			// aapt resource value: 0x7f010003
			public const int strokeWidth = 2130771971;
			
			// aapt resource value: 0x7f010015
			public const int titlePadding = 2130771989;
			
			// aapt resource value: 0x7f010016
			public const int topPadding = 2130771990;
			
			// aapt resource value: 0x7f010004
			public const int unselectedColor = 2130771972;
			
			// aapt resource value: 0x7f010000
			public const int vpiCirclePageIndicatorStyle = 2130771968;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Boolean {
			
			// aapt resource value: 0x7f080000
			public const int default_circle_indicator_centered = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int default_circle_indicator_snap = 2131230721;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f050000
			public const int calendar_active_month_bg = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int calendar_bg = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int calendar_divider = 2131034114;
			
			// aapt resource value: 0x7f050005
			public const int calendar_highlighted_day_bg = 2131034117;
			
			// aapt resource value: 0x7f050003
			public const int calendar_inactive_month_bg = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int calendar_selected_day_bg = 2131034116;
			
			// aapt resource value: 0x7f050006
			public const int calendar_selected_range_bg = 2131034118;
			
			// aapt resource value: 0x7f050008
			public const int calendar_text_active = 2131034120;
			
			// aapt resource value: 0x7f050007
			public const int calendar_text_inactive = 2131034119;
			
			// aapt resource value: 0x7f050009
			public const int calendar_text_selected = 2131034121;
			
			// aapt resource value: 0x7f05000e
			public const int calendar_text_selector = 2131034126;
			
			// aapt resource value: 0x7f05000a
			public const int calendar_text_unselectable = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int default_circle_indicator_fill_color = 2131034123;
			
			// aapt resource value: 0x7f05000c
			public const int default_circle_indicator_page_color = 2131034124;
			
			// aapt resource value: 0x7f05000d
			public const int default_circle_indicator_stroke_color = 2131034125;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f060000
			public const int calendar_day_headers_paddingbottom = 2131099648;
			
			// aapt resource value: 0x7f060002
			public const int calendar_month_title_bottommargin = 2131099650;
			
			// aapt resource value: 0x7f060001
			public const int calendar_month_topmargin = 2131099649;
			
			// aapt resource value: 0x7f060003
			public const int calendar_text_medium = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int calendar_text_small = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int default_circle_indicator_radius = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int default_circle_indicator_stroke_width = 2131099654;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int ad16 = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int back = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int back_dis = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int back_tap = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int calendar_bg_selector = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int close = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int close_dis = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int close_tap = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int help = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int help_dis = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int help_tap = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int icon = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int icon_red = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int icon_small = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int load_photo = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int load_photo_dis = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int load_photo_tap = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int next = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int next_dis = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int next_tap = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int ok = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int ok_dis = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int ok_tap = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int phone = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int phone_dis = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int phone_tap = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int point_active = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int point_empty = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int point_set = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int pphoto = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int pphoto_dis = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int pphoto_tap = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int share = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int share_tap = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int splash = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int take_photo = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int take_photo_tap = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int temp = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int temp_dis = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int temp_tap = 2130837543;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0a0003
			public const int bottom = 2131361795;
			
			// aapt resource value: 0x7f0a0009
			public const int calendar_grid = 2131361801;
			
			// aapt resource value: 0x7f0a0006
			public const int calendar_view = 2131361798;
			
			// aapt resource value: 0x7f0a0008
			public const int left_arrow = 2131361800;
			
			// aapt resource value: 0x7f0a0000
			public const int none = 2131361792;
			
			// aapt resource value: 0x7f0a0007
			public const int right_arrow = 2131361799;
			
			// aapt resource value: 0x7f0a0005
			public const int title = 2131361797;
			
			// aapt resource value: 0x7f0a0004
			public const int top = 2131361796;
			
			// aapt resource value: 0x7f0a0001
			public const int triangle = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int underline = 2131361794;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f090000
			public const int default_circle_indicator_orientation = 2131296256;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int calendar_pager_layout = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int calendar_picker = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int dialog = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int month = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int week = 2130903044;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040003
			public const int day_name_format = 2130968579;
			
			// aapt resource value: 0x7f040006
			public const int full_date_format = 2130968582;
			
			// aapt resource value: 0x7f040004
			public const int invalid_date = 2130968580;
			
			// aapt resource value: 0x7f040002
			public const int library_name = 2130968578;
			
			// aapt resource value: 0x7f040005
			public const int month_name_format = 2130968581;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f070001
			public const int CalendarCell = 2131165185;
			
			// aapt resource value: 0x7f070003
			public const int CalendarCell_CalendarDate = 2131165187;
			
			// aapt resource value: 0x7f070002
			public const int CalendarCell_DayHeader = 2131165186;
			
			// aapt resource value: 0x7f070000
			public const int CalendarTitle = 2131165184;
			
			// aapt resource value: 0x7f070004
			public const int Theme_Splash = 2131165188;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			public static int[] CirclePageIndicator = new int[] {
					16842948,
					16842964,
					2130771969,
					2130771971,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977};
			public const int CirclePageIndicator_android_background = 1;
			public const int CirclePageIndicator_android_orientation = 0;
			public const int CirclePageIndicator_centered = 2;
			public const int CirclePageIndicator_fillColor = 4;
			public const int CirclePageIndicator_pageColor = 5;
			public const int CirclePageIndicator_radius = 6;
			public const int CirclePageIndicator_snap = 7;
			public const int CirclePageIndicator_strokeColor = 8;
			public const int CirclePageIndicator_strokeWidth = 3;
			
			public static int[] LinePageIndicator = new int[] {
					16842964,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771978,
					2130771979};
			public const int LinePageIndicator_android_background = 0;
			public const int LinePageIndicator_centered = 1;
			public const int LinePageIndicator_gapWidth = 6;
			public const int LinePageIndicator_lineWidth = 5;
			public const int LinePageIndicator_selectedColor = 2;
			public const int LinePageIndicator_strokeWidth = 3;
			public const int LinePageIndicator_unselectedColor = 4;
			
			public static int[] TitlePageIndicator = new int[] {
					16842901,
					16842904,
					16842964,
					2130771970,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989,
					2130771990};
			public const int TitlePageIndicator_android_background = 2;
			public const int TitlePageIndicator_android_textColor = 1;
			public const int TitlePageIndicator_android_textSize = 0;
			public const int TitlePageIndicator_clipPadding = 4;
			public const int TitlePageIndicator_footerColor = 5;
			public const int TitlePageIndicator_footerIndicatorHeight = 8;
			public const int TitlePageIndicator_footerIndicatorStyle = 7;
			public const int TitlePageIndicator_footerIndicatorUnderlinePadding = 9;
			public const int TitlePageIndicator_footerLineHeight = 6;
			public const int TitlePageIndicator_footerPadding = 10;
			public const int TitlePageIndicator_linePosition = 11;
			public const int TitlePageIndicator_selectedBold = 12;
			public const int TitlePageIndicator_selectedColor = 3;
			public const int TitlePageIndicator_titlePadding = 13;
			public const int TitlePageIndicator_topPadding = 14;
			
			public static int[] UnderlinePageIndicator = new int[] {
					16842964,
					2130771970,
					2130771991,
					2130771992,
					2130771993};
			public const int UnderlinePageIndicator_android_background = 0;
			public const int UnderlinePageIndicator_fadeDelay = 3;
			public const int UnderlinePageIndicator_fadeLength = 4;
			public const int UnderlinePageIndicator_fades = 2;
			public const int UnderlinePageIndicator_selectedColor = 1;
			
			public static int[] ViewPagerIndicator = new int[] {
					2130771968};
			public const int ViewPagerIndicator_vpiCirclePageIndicatorStyle = 0;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
