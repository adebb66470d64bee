/*
 * A gesture-aware view whose XAML part imageButton1 gets its image and caption from two bindable
 * properties, SourcesForImage and ImageCaption. Their change handlers push each new value straight
 * onto imageButton1. The constructor adds a forward-arrow image from the embedded resources to
 * ControlLayout. The arrow's position and size are computed from imageButton1's bounds, so they
 * follow the button whenever the layout is recomputed.
 */
namespace ThermoView
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public partial class StaticImageButton : MR.Gestures.ContentView
    {
        public StaticImageButton()
        {
            this.InitializeComponent();
            var arrowForRight = new Image
                                    {
                                        Source =
                                            ImageSource.FromResource("ThermoView.Resources.drawable.icon_forward.png")
                                    };
            // The arrow's bounds are derived from imageButton1. For a button at X 0, Y 0, 100 wide
            // and 50 high: x = 50 + 25 - 10 = 65, y = 0 + min(80, 40) = 40, and the size is 20 by
            // 10. The arrow therefore sits right of centre at the bottom edge.
            this.ControlLayout.Children.Add(
                                            arrowForRight,
                                            Constraint.RelativeToView(
                                                                      this.imageButton1,
                                                                      (parent, view) =>
                                                                      this.GetCenterViewX(view) + Math.Min(view.Width, view.Height)/2 - Math.Min(view.Width/5, view.Height/5)),
                                            Constraint.RelativeToView(
                                                                      this.imageButton1,
                                                                      (parent, view) =>
                                                                      view.Y + Math.Min(view.Width - view.Width/5, view.Height - view.Height/5)),
                                            Constraint.RelativeToView(this.imageButton1, (parent, view) => view.Width/5),
                                            Constraint.RelativeToView(this.imageButton1, (parent, view) => view.Height/5));
        }



       
        #region Properties
        /// <summary>
        /// The default is null, and the handler runs only when the value changes, so imageButton1
        /// keeps its XAML source until a value is set.
        /// </summary>
        public static readonly BindableProperty SourcesForImageProperty =
            BindableProperty.Create(
                 "SourcesForImage",
                 typeof(string),
                 typeof(StaticImageButton),
                 null,
                 BindingMode.OneWay,
                 null,
                 HandleSourcesForImagePropertyChanged);

        public string SourcesForImage
        {
            get
            {
                return (string)this.GetValue(SourcesForImageProperty);
            }

            set
            {
                this.SetValue(SourcesForImageProperty, value);
            }
        }

        public static readonly BindableProperty ImageCaptionProperty =
            BindableProperty.Create(
                 "ImageCaption",
                 typeof(string),
                 typeof(StaticImageButton),
                 null,
                 BindingMode.OneWay,
                 null,
                 HandleCaptionPropertyChanged);

        public string ImageCaption
        {
            get
            {
                return (string)this.GetValue(ImageCaptionProperty);
            }

            set
            {
                this.SetValue(ImageCaptionProperty, value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Horizontal centre of view in its parent's coordinates, used by the arrow's x constraint.
        /// </summary>
        double GetCenterViewX(View view)
        {
            return (view.X + view.Width/2);
        }

        /// <summary>
        /// The new value is treated as an embedded resource name, in the same form as the arrow's
        /// path above. Setting a source also makes the image visible.
        /// </summary>
        private static void HandleSourcesForImagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (StaticImageButton)bindable;
            button.imageButton1.Source = ImageSource.FromResource((string)newValue);
            button.imageButton1.IsVisible = true;
        }

        private static void HandleCaptionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (StaticImageButton)bindable;
            button.imageButton1.Text = (string)newValue;
        }
        #endregion
    }
}
