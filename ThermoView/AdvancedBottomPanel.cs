/*
 * Builds a bottom bar of five tappable images in one row and turns each tap into an optional
 * callback. The constructor loads the images from embedded resources, places them proportionally
 * in an AbsoluteLayout and wires MR.Gestures Down and Up handlers. Each Down runs in order: a grow
 * animation, a notification through the IShare service from the XLabs container, the matching
 * callback if one is assigned, then a shrink back.
 */
using System;
using MR.Gestures;
using XLabs.Ioc;
using Xamarin.Forms;
using ContentView = Xamarin.Forms.ContentView;
using AbsoluteLayout = Xamarin.Forms.AbsoluteLayout;
using Image = MR.Gestures.Image;

namespace ThermoView
{
    public class AdvancedBottomPanel : ContentView
    {
        /// <summary>
        /// Prefix for embedded resource names, so imagePath + "home.png" gives
        /// ThermoView.Resources.drawable.home.png for ImageSource.FromResource.
        /// </summary>
        private const string imagePath = "ThermoView.Resources.drawable.";

        public AdvancedBottomPanel()
        {
            var layout = new AbsoluteLayout();
            var back = new Image { Source = ImageSource.FromResource(imagePath + "home.png") };
            var t = new Image { Source = ImageSource.FromResource(imagePath + "t.png") };
            var phone = new Image { Source = ImageSource.FromResource(imagePath + "phone.png") };
            var question = new Image { Source = ImageSource.FromResource(imagePath + "question.png") };
            var share = new Image { Source = ImageSource.FromResource(imagePath + "share.png") };
            // Four icons start at 60% size; phone keeps its default scale of 1, and its tap
            // animation returns it to 1 rather than 0.6.
            back.Scale = t.Scale = question.Scale = share.Scale = 0.6;

            AbsoluteLayout.SetLayoutFlags(phone, AbsoluteLayoutFlags.PositionProportional);
            // With PositionProportional, X and Y are fractions of the free space: 0 pins to the
            // left edge, 0.5 centres, 1 pins to the right. The five icons sit at 0, 0.25, 0.5,
            // 0.75 and 1, vertically centred and sized to their content.
            AbsoluteLayout.SetLayoutBounds(phone, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            AbsoluteLayout.SetLayoutFlags(back, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(back, new Rectangle(0, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            AbsoluteLayout.SetLayoutFlags(share, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(share, new Rectangle(1, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            AbsoluteLayout.SetLayoutFlags(t, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(t, new Rectangle(0.25, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            AbsoluteLayout.SetLayoutFlags(question, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(question, new Rectangle(0.75, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            // The 10-unit side inset keeps the icons at X 0 and 1 off the panel edge.
            layout.Padding = new Thickness(10, 5);

            layout.Children.Add(phone);
            layout.Children.Add(back);
            layout.Children.Add(share);
            layout.Children.Add(t);
            layout.Children.Add(question);

            Content = layout;

            // The callback fires only after the 100 ms grow finishes, and the shrink starts only
            // after the callback returns. Back and phone grow to 1.2; share, question and t grow
            // to 1.
            back.Down += async delegate
            {
                await back.ScaleTo(1.2, 100);

                // Resolved on every tap rather than cached, so the IShare registered at that
                // moment is used.
                Resolver.Resolve<IShare>().PlayNotification();

                // With no callback set, the tap still animates and plays the notification.
                if (OnBackClicked != null)
                {
                    OnBackClicked();
                }

                await back.ScaleTo(0.6, 100);
            };
            // Release only clears the background colour; the shrink is driven by the Down handler.
            back.Up += delegate { back.BackgroundColor = Color.Transparent; };

            phone.Down += async delegate
            {
                await phone.ScaleTo(1.2, 100);

                Resolver.Resolve<IShare>().PlayNotification();

                if (OnPhoneClicked != null)
                {
                    OnPhoneClicked();
                }
                await phone.ScaleTo(1, 100);
            };
            phone.Up += delegate { phone.BackgroundColor = Color.Transparent; };

            share.Down += async delegate
            {
                await share.ScaleTo(1, 100);

                Resolver.Resolve<IShare>().PlayNotification();

                if (OnShareClicked != null)
                {
                    OnShareClicked();
                }

                await share.ScaleTo(0.6, 100);
            };
            share.Up += delegate { share.BackgroundColor = Color.Transparent; };

            question.Down += async delegate
            {
                await question.ScaleTo(1, 100);

                Resolver.Resolve<IShare>().PlayNotification();

                if (OnHelpClicked != null)
                {
                    OnHelpClicked();
                }

                await question.ScaleTo(0.6, 100);
            };
            question.Up += delegate { question.BackgroundColor = Color.Transparent; };

            t.Down += async delegate
            {
                await t.ScaleTo(1, 100);

                Resolver.Resolve<IShare>().PlayNotification();

                if (OnTClicked != null)
                {
                    OnTClicked();
                }

                await t.ScaleTo(0.6, 100);
            };
            t.Up += delegate { t.BackgroundColor = Color.Transparent; };
        }

        public BackClick OnBackClicked { get; set; }

        public HelpClick OnHelpClicked { get; set; }

        public PhoneClick OnPhoneClicked { get; set; }

        public ShareClick OnShareClicked { get; set; }

        public TClick OnTClicked { get; set; }

        public delegate void BackClick();

        public delegate void HelpClick();

        public delegate void PhoneClick();

        public delegate void ShareClick();

        public delegate void TClick();
    }
}
