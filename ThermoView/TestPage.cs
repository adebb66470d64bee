/*
 * Shows a page holding one ExtendedSlider whose maximum is set to 50.
 */
using Xamarin.Forms;
using XLabs.Forms.Controls;

namespace ThermoView
{
    public class TestPage : ContentPage
    {
        public TestPage()
        {
            var layout = new StackLayout {
                Children = {
                    new ExtendedSlider {Maximum = 50}
                }
            };

            this.Content = layout;


        }
    }
}
