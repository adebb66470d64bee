/*
 * Builds a tappable button that shows an icon with a small caption beside it, and a separator
 * image, inside an absolute layout. A press on either the icon or the caption runs the same
 * sequence. The icon grows, then the optional delegate and the bound command run, and then the
 * icon shrinks back. Only a press on the icon also plays a notification sound through the resolved
 * IShare service.
 */
using System.Windows.Input;
using MR.Gestures;
using XLabs.Ioc;
using Xamarin.Forms;
using ContentView = Xamarin.Forms.ContentView;
using AbsoluteLayout = Xamarin.Forms.AbsoluteLayout;
using Image = MR.Gestures.Image;
using Label = MR.Gestures.Label;

namespace ThermoView
{
    public class SimpleImageButton : ContentView
    {
        public const string ItemSelectedCommandPropertyName = "ItemSelectedCommand";

        public delegate void ButtonClick();
        /// <summary>
        /// Called on every press, before the command runs. When it is left null, the press skips
        /// the callback.
        /// </summary>
        public ButtonClick OnButtonClicked { get; set; }

        private readonly Image image;
        private readonly Label text;

        /// <summary>
        /// This property can only be set. It passes the value straight to the inner image, so the
        /// current source cannot be read back through it.
        /// </summary>
        public ImageSource Image { set { image.Source = value; } }
        public string Text { set { text.Text = value; } }

        public ICommand ItemSelectedCommand
        {
            get { return (ICommand) GetValue(ItemSelectedCommandProperty); }
            set { SetValue(ItemSelectedCommandProperty, value); }
        }

        /// <summary>
        /// The default is null, so a press runs no command until one is bound. The command receives
        /// the pressed image or label as its parameter.
        /// </summary>
        public static BindableProperty ItemSelectedCommandProperty =
            BindableProperty.Create(ItemSelectedCommandPropertyName, typeof (ICommand), typeof (SimpleImageButton), null,
                BindingMode.TwoWay);

        public SimpleImageButton()
        {
            var layout = new AbsoluteLayout();

            image = new Image();
            var separator = new Image {Source = ImageSource.FromResource("ThermoView.Resources.drawable.ver_separator.png")};
            text = new Label
            {
                TextColor = Color.Black,
                FontSize = 10,
                LineBreakMode = LineBreakMode.WordWrap,
                WidthRequest = 40
            };

            AbsoluteLayout.SetLayoutFlags(image, AbsoluteLayoutFlags.PositionProportional);
            // With proportional position, x and y are fractions of the free space. Here 0.5
            // centres the image vertically and 0.1 places it near the left edge.
            AbsoluteLayout.SetLayoutBounds(image, new Rectangle(0.1f, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            AbsoluteLayout.SetLayoutFlags(text, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(text, new Rectangle(1.1f, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            AbsoluteLayout.SetLayoutFlags(separator, AbsoluteLayoutFlags.None);
            // With no proportional flags these bounds are absolute, so the separator sits at the
            // origin and is 1 by 1 unit.
            AbsoluteLayout.SetLayoutBounds(separator, new Rectangle(0, 0, 1, 1));

            layout.Padding = new Thickness(10, 5);

            layout.Children.Add(image);
            layout.Children.Add(text);
            layout.Children.Add(separator);

            Content = layout;

            // Down fires when the touch starts, not when it is released. Each ScaleTo is awaited
            // for 100 ms, so the shrink back to 1 happens only after the delegate and the command
            // have returned.
            image.Down += async (sender, e) =>
            {
                await image.ScaleTo(1.2, 100);

                Resolver.Resolve<IShare>().PlayNotification();

                if (OnButtonClicked != null)
                {
                    OnButtonClicked();
                }

                var command = ItemSelectedCommand;
                if (command != null && command.CanExecute(sender))
                {
                    command.Execute(sender);
                }

                await image.ScaleTo(1, 100);
            };

            // Runs the same sequence as the image handler but plays no notification sound. It
            // still animates the image, not the label.
            text.Down += async (sender, e) =>
            {
                await image.ScaleTo(1.2, 100);

                if (OnButtonClicked != null)
                {
                    OnButtonClicked();
                }

                var command = ItemSelectedCommand;
                if (command != null && command.CanExecute(sender))
                {
                    command.Execute(sender);
                }

                await image.ScaleTo(1, 100);
            };
        }
    }
}
