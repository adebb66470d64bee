/*
 * Builds a translucent clickable bar with a white label near the left edge and an arrow image at
 * the right edge. The label is bound to Title on the binding context, and pressing the bar raises
 * OnStripeClicked.
 */
using Xamarin.Forms;

namespace ThermoView {
    public class Stripe : ContentView
    {
        public delegate void StripeClick ();

        public MR.Gestures.AbsoluteLayout buttonSample;
        public Label Text;

        public Stripe () {
            buttonSample = new MR.Gestures.AbsoluteLayout ();

            var arrow = new Image () { Aspect = Aspect.AspectFill, Source = ImageSource.FromResource("ThermoView.Resources.drawable.arrow.png") };
            Text = new Label () {
                TextColor  = Color.White,
                BackgroundColor = Color.Transparent,
                FontFamily = "Roboto",
            };

            // This binding points at the binding context's Title, not this control's Title
            // property, which reads and writes the label directly.
            Text.SetBinding(Label.TextProperty, new Binding("Title", BindingMode.OneWay));

            arrow.Scale = 0.6;

            AbsoluteLayout.SetLayoutFlags(arrow, AbsoluteLayoutFlags.PositionProportional);
            // PositionProportional with x=1 and y=0.5 pins the arrow to the right edge, vertically
            // centered, at its natural size.
            AbsoluteLayout.SetLayoutBounds(arrow, new Rectangle(1, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            
            AbsoluteLayout.SetLayoutFlags(Text, AbsoluteLayoutFlags.PositionProportional);
            // The label starts 5% of the width from the left and is vertically centered.
            AbsoluteLayout.SetLayoutBounds(Text, new Rectangle(0.05, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            
            buttonSample.Children.Add(arrow);
            buttonSample.Children.Add(Text);

            // An alpha of 128 out of 255 makes the black background about half transparent.
            this.buttonSample.BackgroundColor = Color.FromRgba(0, 0, 0, 128);

            // Uses the Down event, so the handler runs as soon as the bar is touched, not when the
            // finger is released.
            this.buttonSample.Down += (object sender, MR.Gestures.DownUpEventArgs e) => {
                // Pressing with no subscriber does nothing.
                if (OnStripeClicked != null)
                    OnStripeClicked(); 
            };

            Content = buttonSample;
        }


        public string Title
        {
            get { return this.Text.Text; }
            set { this.Text.Text = value; }
        }

        public StripeClick OnStripeClicked { get; set; }
    }

}
