/*
 * Shows a tappable Celsius/Fahrenheit image that toggles the temperature unit. Each tap plays a
 * notification, flips the flag, fades the image out, swaps the picture, fades it back in, and then
 * broadcasts the new mode.
 */
using System;
using Xamarin.Forms;
using XLabs.Ioc;

namespace ThermoView
{
    public class CFSwitcher : ContentView
    {
        /// <summary>
        /// True means Celsius, which matches the c.png image loaded first.
        /// </summary>
        private bool celsius = true;
        
        private readonly MR.Gestures.Image img;

        public CFSwitcher()
        {
            this.img = new MR.Gestures.Image { Source = ImageSource.FromResource("ThermoView.Resources.drawable.c.png") };

            this.img.Tapped += this.Img_Tapped;

            this.Content = this.img;
        }

        private async void Img_Tapped(object sender, MR.Gestures.TapEventArgs e)
        {
            Resolver.Resolve<IShare>().PlayNotification();

            if (this.celsius)
            {
                // The flag changes before the fade is awaited, so a tap during the animation
                // already sees the new mode.
                this.celsius = false;

                await img.FadeTo(0, 100);
                img.Source = ImageSource.FromResource("ThermoView.Resources.drawable.f.png");
                await img.FadeTo(1, 100);
            }
            else
            {
                this.celsius = true;

                await img.FadeTo(0, 100);
                img.Source = ImageSource.FromResource("ThermoView.Resources.drawable.c.png");
                await img.FadeTo(1, 100);
            }

            // Sent only after the fade-in finishes, with true for Celsius and false for
            // Fahrenheit.
            Mediator.Instance.NotifyColleagues(ViewModelMessages.TemperatureModeChanged, this.celsius);
        }
    }
}
