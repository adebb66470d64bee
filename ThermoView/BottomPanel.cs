/*
 * Builds a bottom navigation strip of three image buttons (back on the left, help in the centre,
 * forward on the right) and passes their presses to optional callback properties. Each press
 * animates the image's scale, plays a notification through the IShare service resolved from the
 * XLabs container, and then invokes the callback if one is set. The forward button does nothing
 * until the ForwardEnabled bindable property becomes true, which swaps its image and attaches its
 * press handler; setting it false undoes both.
 */
using MR.Gestures;
using System;
using Thermalfield;
using Xamarin.Forms;
using ContentView = Xamarin.Forms.ContentView;
using AbsoluteLayout = Xamarin.Forms.AbsoluteLayout;
using Image = MR.Gestures.Image;

namespace ThermoView
{
    public class BottomPanel : ContentView
    {
        /// <summary>
        /// Kept as a field, unlike the other two images, because SetForwardStatus changes its image
        /// and press subscription after construction.
        /// </summary>
        readonly Image forward;
        public BottomPanel()
        {

            var layout = new AbsoluteLayout();
            var question = new Image { Source = ImageSource.FromResource("ThermoView.Resources.drawable.question_button.png") };
            Image back = new Image { Source = ImageSource.FromResource("ThermoView.Resources.drawable.back_button.png") };
            // Starts with the disabled image to match the false default of ForwardEnabled, because
            // the change callback does not run for the default value.
            forward = new Image { Source = ImageSource.FromResource("ThermoView.Resources.drawable.forward_dis_button.png") };
            // Back and forward rest at 0.6 and grow to 1 while pressed; the help image rests at
            // scale 1 and grows to 1.2.
            back.Scale = 0.6;
            forward.Scale = 0.6;

            AbsoluteLayout.SetLayoutFlags(question, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(question, new Rectangle(.5, .5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            AbsoluteLayout.SetLayoutFlags(back, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(back, new Rectangle(0, .5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            AbsoluteLayout.SetLayoutFlags(forward, AbsoluteLayoutFlags.PositionProportional);
            // Proportional x values of 0, .5 and 1 pin the three images to the left edge, the
            // centre and the right edge, each vertically centred at its own size.
            AbsoluteLayout.SetLayoutBounds(forward, new Rectangle(1, .5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            layout.Padding = new Thickness(10, 5);

            layout.Children.Add(question);

            layout.Children.Add(back);

            layout.Children.Add(forward);

            Content = layout;

            // Runs on touch down, so the sound and callback happen before release; the scale
            // returns to 0.6 only after the callback returns.
            back.Down += async (sender, e) =>
            {
               
                await back.ScaleTo(1, 100);
                XLabs.Ioc.Resolver.Resolve<IShare>().PlayNotification();
                // With no callback set, a press only animates and plays the sound.
                if (OnBackClicked != null)
                    OnBackClicked();
                await back.ScaleTo(0.6, 100);
                

            };
            back.Up += (sender, e) =>
            {
                back.BackgroundColor = Color.Transparent;
            };
            forward.Up += (sender, e) =>
            {
                forward.BackgroundColor = Color.Transparent;
            };
            question.Down += async (sender, e) =>
            {
                await question.ScaleTo(1.2, 100);
                XLabs.Ioc.Resolver.Resolve<IShare>().PlayNotification();
                if (OnHelpClicked != null)
                    OnHelpClicked();
                await question.ScaleTo(1, 100);

            };
        }

        public delegate void ForwardClick();
        /// <summary>
        /// обработчик нажатия Вперед
        /// </summary> 
        public ForwardClick OnForwardClicked { get; set; }

        public delegate void BackClick();
        /// <summary>
        /// обработчик нажатия Назад
        /// </summary> 
        public BackClick OnBackClicked { get; set; }


        public delegate void HelpClick();
        /// <summary>
        /// обработчик нажатия Помощь
        /// </summary> 
        public HelpClick OnHelpClicked { get; set; }

        /// <summary>
        /// Two-way binding with a default of false; each change of value calls
        /// HandleForwardChanged, which passes the new value to SetForwardStatus.
        /// </summary>
        public static readonly BindableProperty ForwardEnabledProperty = BindableProperty.Create("ForwardEnabled", typeof(bool), typeof(BottomPanel), false, BindingMode.TwoWay, null, HandleForwardChanged);
        /// <summary>
        /// отображение состояния кнопки forward 
        /// </summary>
        private static void HandleForwardChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (BottomPanel)bindable;
            control.SetForwardStatus((bool)newValue);
        }

        public void SetForwardStatus(bool enabled)
        {
            if (enabled)
            {
                forward.Source = ImageSource.FromResource("ThermoView.Resources.drawable.forward_button.png");

                // While disabled, forward has no Down handler, so this subscription is what lets
                // presses on it reach OnForwardClicked.
                forward.Down += forwardTapped;
            }
            else
            {
                forward.Source = ImageSource.FromResource("ThermoView.Resources.drawable.forward_dis_button.png");
                forward.Down -= forwardTapped;
            }
        }



        private async void forwardTapped(object sender, DownUpEventArgs e)
        {
            await forward.ScaleTo(1, 100);
            XLabs.Ioc.Resolver.Resolve<IShare>().PlayNotification();
            if (OnForwardClicked != null)
                OnForwardClicked();

            await forward.ScaleTo(0.6, 100);

        }


    }
}
