namespace ThermoView
{
    using Xamarin;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Card cell for a list: a full-size background image, a stripe over the bottom quarter and a
    /// title near the bottom left.
    /// </summary>
    public class SampleItemTemplate : ViewCell
    {
        public SampleItemTemplate()
        {
            // set a style for the sample data card
            var absoluteLayout = new AbsoluteLayout()
            {
                BackgroundColor = Color.White
            };

            // create the image
            var image = new Image();

            // create the stripe on the bottom
            var bottomStripe = new Image() { Aspect = Aspect.AspectFill };

            // create the title
            var title = new Label()
            {
                TextColor = Color.White,
                BackgroundColor = Color.Transparent,
                FontFamily = "Roboto"
            };

            // set the bindings
            title.SetBinding(Label.TextProperty, "Title");
            // Bound to the item's Background property, which must give something usable as an
            // image source.
            image.SetBinding(Image.SourceProperty, "Background");

            // set the layout in the absolute layout
            AbsoluteLayout.SetLayoutFlags(image, AbsoluteLayoutFlags.All);
            // With all flags proportional, 0,0,1,1 makes the image fill the whole cell.
            AbsoluteLayout.SetLayoutBounds(image, new Rectangle(0f, 0f, 1f, 1f));

            AbsoluteLayout.SetLayoutFlags(bottomStripe, AbsoluteLayoutFlags.All);
            // Y of 1 with a height of 0.25 pins the stripe to the bottom edge, covering the lowest
            // quarter of the cell.
            AbsoluteLayout.SetLayoutBounds(bottomStripe, new Rectangle(0, 1, 1, .25));

            AbsoluteLayout.SetLayoutFlags(title, AbsoluteLayoutFlags.PositionProportional);
            // Only the position is proportional: the title sits at 5% across and 92.5% down, sized
            // to its text, so it lands over the stripe.
            AbsoluteLayout.SetLayoutBounds(title, new Rectangle(.05f, .925f, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            
            // set the resources
            bottomStripe.Source = ImageSource.FromResource("ThermoView.Resources.drawable.sample_bottom_stripe.png");

            // add the controls to the absolute layout
            absoluteLayout.Children.Add(image);
            // Children are drawn in the order added, so the stripe covers the image and the title
            // is drawn last, on top.
            absoluteLayout.Children.Add(bottomStripe);
            absoluteLayout.Children.Add(title);

            // set the cell view
            View = absoluteLayout;
        }
    }
}
