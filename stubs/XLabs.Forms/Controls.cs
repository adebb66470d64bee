// Stand-in for XLabs.Forms.Controls (not served by any package registry here): the controls the
// app's pages use. Drawing is Xamarin.Forms' own: each control is built from Forms views.
using System.Collections.Generic;
using Xamarin.Forms;

namespace XLabs.Forms.Controls
{
    /// <summary>
    /// A page's root: Content fills it; ShowPopup lays a popup over the content, centred at its own
    /// size, until DismissPopup takes it away.
    /// </summary>
    public class PopupLayout : AbsoluteLayout
    {
        private View content;
        private View popup;

        public View Content
        {
            get => content;
            set
            {
                if (content != null) Children.Remove(content);
                content = value;
                if (value == null) return;
                Children.Insert(0, value);
                SetLayoutBounds(value, new Rectangle(0, 0, 1, 1));
                SetLayoutFlags(value, AbsoluteLayoutFlags.All);
            }
        }

        public bool IsPopupActive => popup != null;

        public void ShowPopup(View popupView)
        {
            DismissPopup();
            popup = popupView;
            Children.Add(popupView, new Rectangle(0.5, 0.5, AutoSize, AutoSize), AbsoluteLayoutFlags.PositionProportional);
        }

        public void DismissPopup()
        {
            if (popup != null) Children.Remove(popup);
            popup = null;
        }
    }

    public class ExtendedSlider : Slider
    {
    }

    /// <summary>XLabs' tab page colours: the tab bar's background and the selected tab's colour.</summary>
    public class ExtendedTabbedPage : TabbedPage
    {
        public Color BarTintColor { get => BarBackgroundColor; set => BarBackgroundColor = value; }

        public Color TintColor { get => SelectedTabColor; set => SelectedTabColor = value; }
    }

    /// <summary>A Button showing an image: Source is the Button's ImageSource.</summary>
    public class ImageButton : Button
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ImageButton), null,
            propertyChanged: (bindable, oldValue, newValue) => ((Button)bindable).ImageSource = (ImageSource)newValue);

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
    }

    /// <summary>
    /// A row of buttons, one per item (its number when IsNumber); a click selects it. The selected
    /// button takes the Selected… colours, the others the group's BackgroundColor, TextColor and
    /// BorderColor (the buttons'; the frame's is OutlineColor); ViewBackgroundColor is behind the buttons, SelectedFrameBackgroundColor around the selected one.
    /// </summary>
    public class ButtonGroup : Frame
    {
        private readonly StackLayout row = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
        private IList<string> items;
        private int selectedIndex;
        private bool rounded, isNumber;
        private Color viewBackgroundColor, textColor, borderColor, selectedBackgroundColor, selectedTextColor, selectedBorderColor, selectedFrameBackgroundColor;
        private Font font;

        public ButtonGroup()
        {
            Content = row;
            PropertyChanged += (sender, e) => { if (e.PropertyName == BackgroundColorProperty.PropertyName) Update(); };
        }

        public IList<string> Items { get => items; set { items = value; Build(); } }
        public int SelectedIndex { get => selectedIndex; set { selectedIndex = value; Update(); } }
        public bool Rounded { get => rounded; set { rounded = value; Update(); } }
        public bool IsNumber { get => isNumber; set { isNumber = value; Build(); } }
        public Font Font { get => font; set { font = value; Update(); } }
        public Color ViewBackgroundColor { get => viewBackgroundColor; set { viewBackgroundColor = value; Update(); } }
        public Color TextColor { get => textColor; set { textColor = value; Update(); } }
        public new Color BorderColor { get => borderColor; set { borderColor = value; Update(); } }
        public Color SelectedBackgroundColor { get => selectedBackgroundColor; set { selectedBackgroundColor = value; Update(); } }
        public Color SelectedTextColor { get => selectedTextColor; set { selectedTextColor = value; Update(); } }
        public Color SelectedBorderColor { get => selectedBorderColor; set { selectedBorderColor = value; Update(); } }
        public Color SelectedFrameBackgroundColor { get => selectedFrameBackgroundColor; set { selectedFrameBackgroundColor = value; Update(); } }

        private void Build()
        {
            row.Children.Clear();
            for (var i = 0; i < (items?.Count ?? 0); i++)
            {
                var index = i;
                var button = new Button { Text = isNumber ? (i + 1).ToString() : items[i], BorderWidth = 1, HorizontalOptions = LayoutOptions.FillAndExpand };
                button.Clicked += (sender, e) => SelectedIndex = index;
                row.Children.Add(new ContentView { Content = button, Padding = 1, HorizontalOptions = LayoutOptions.FillAndExpand });
            }
            Update();
        }

        private void Update()
        {
            row.BackgroundColor = viewBackgroundColor;
            for (var i = 0; i < row.Children.Count; i++)
            {
                var selected = i == selectedIndex;
                var holder = (ContentView)row.Children[i];
                var button = (Button)holder.Content;
                holder.BackgroundColor = selected ? selectedFrameBackgroundColor : Color.Default;
                button.BackgroundColor = selected ? selectedBackgroundColor : BackgroundColor;
                button.TextColor = selected ? selectedTextColor : textColor;
                button.BorderColor = selected ? selectedBorderColor : borderColor;
                button.CornerRadius = rounded ? 5 : 0;
                if (!font.IsDefault) button.Font = font;
            }
        }
    }
}
