/*
 * Overlays nine labels, label1 to label9, that carry numeric temperature readings, and tints them
 * all a half-transparent grey. convertTemperatures rewrites every label's text into the other unit
 * through ConvertTemp. The celsius field records which unit the texts are in now, so a repeated
 * request for the same unit does nothing. SetPointsVisibility shows or hides all nine labels
 * together.
 */
namespace ThermoView
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using ThermoView.Controls;
    using XLabs;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public partial class GridWithMeasurmentLabelsControl : ContentView
    {
        /// <summary>
        /// Unit the label texts are taken to be in. It starts true, so any text set before the
        /// first conversion is treated as Celsius.
        /// </summary>
        private bool celsius = true;

        public GridWithMeasurmentLabelsControl()
        {
            // Must run first: the label fields come from the XAML and are null until this call.
            this.InitializeComponent();
            // Half-transparent light grey.
            label2.BackgroundColor = Color.FromRgba(211, 211, 211, 128);
            label1.BackgroundColor = Color.FromRgba(211, 211, 211, 128);
            label3.BackgroundColor = Color.FromRgba(211, 211, 211, 128);
            label4.BackgroundColor = Color.FromRgba(211, 211, 211, 128);
            label5.BackgroundColor = Color.FromRgba(211, 211, 211, 128);
            label6.BackgroundColor = Color.FromRgba(211, 211, 211, 128);
            label7.BackgroundColor = Color.FromRgba(211, 211, 211, 128);
            label8.BackgroundColor = Color.FromRgba(211, 211, 211, 128);
            label9.BackgroundColor = Color.FromRgba(211, 211, 211, 128);
        }

        /// <summary>
        /// obj must be a boxed bool, where true asks for Celsius and false for Fahrenheit; any
        /// other type makes the cast throw.
        /// </summary>
        private void convertTemperatures(object obj)
        {
            if ((bool)obj)
            {
                // Returning here when the texts are already Celsius keeps a second call from
                // converting the values twice.
                if (this.celsius)
                {
                    return;
                }

                // Blank or whitespace text becomes null. Other text is parsed with double.Parse in
                // the current culture, so a non-numeric label throws FormatException and leaves
                // the later labels and the flag unchanged. The result is written with one decimal,
                // so a result of 36.94 shows as "36.9", and each round trip between units can
                // drift by rounding.
                this.label1.Text = !string.IsNullOrWhiteSpace(this.label1.Text) ? ConvertTemp.ConvertFahrenheitToCelsius(double.Parse(this.label1.Text)).ToString("F1") : null;
                this.label2.Text = !string.IsNullOrWhiteSpace(this.label2.Text) ? ConvertTemp.ConvertFahrenheitToCelsius(double.Parse(this.label2.Text)).ToString("F1") : null;
                this.label3.Text = !string.IsNullOrWhiteSpace(this.label3.Text) ? ConvertTemp.ConvertFahrenheitToCelsius(double.Parse(this.label3.Text)).ToString("F1") : null;
                this.label4.Text = !string.IsNullOrWhiteSpace(this.label4.Text) ? ConvertTemp.ConvertFahrenheitToCelsius(double.Parse(this.label4.Text)).ToString("F1") : null;
                this.label5.Text = !string.IsNullOrWhiteSpace(this.label5.Text) ? ConvertTemp.ConvertFahrenheitToCelsius(double.Parse(this.label5.Text)).ToString("F1") : null;
                this.label6.Text = !string.IsNullOrWhiteSpace(this.label6.Text) ? ConvertTemp.ConvertFahrenheitToCelsius(double.Parse(this.label6.Text)).ToString("F1") : null;
                this.label7.Text = !string.IsNullOrWhiteSpace(this.label7.Text) ? ConvertTemp.ConvertFahrenheitToCelsius(double.Parse(this.label7.Text)).ToString("F1") : null;
                this.label8.Text = !string.IsNullOrWhiteSpace(this.label8.Text) ? ConvertTemp.ConvertFahrenheitToCelsius(double.Parse(this.label8.Text)).ToString("F1") : null;
                this.label9.Text = !string.IsNullOrWhiteSpace(this.label9.Text) ? ConvertTemp.ConvertFahrenheitToCelsius(double.Parse(this.label9.Text)).ToString("F1") : null;
                this.celsius = true;
            }
            else
            {
                // Mirror of the Celsius branch: there is nothing to do if the texts are already
                // Fahrenheit.
                if (this.celsius == false)
                {
                    return;
                }

                // Same parsing, null and one-decimal rules as the Celsius branch, using
                // ConvertTemp.ConvertCelsiusToFahrenheit.
                this.label1.Text = !string.IsNullOrWhiteSpace(this.label1.Text) ? ConvertTemp.ConvertCelsiusToFahrenheit(double.Parse(this.label1.Text)).ToString("F1") : null;
                this.label2.Text = !string.IsNullOrWhiteSpace(this.label2.Text) ? ConvertTemp.ConvertCelsiusToFahrenheit(double.Parse(this.label2.Text)).ToString("F1") : null;
                this.label3.Text = !string.IsNullOrWhiteSpace(this.label3.Text) ? ConvertTemp.ConvertCelsiusToFahrenheit(double.Parse(this.label3.Text)).ToString("F1") : null;
                this.label4.Text = !string.IsNullOrWhiteSpace(this.label4.Text) ? ConvertTemp.ConvertCelsiusToFahrenheit(double.Parse(this.label4.Text)).ToString("F1") : null;
                this.label5.Text = !string.IsNullOrWhiteSpace(this.label5.Text) ? ConvertTemp.ConvertCelsiusToFahrenheit(double.Parse(this.label5.Text)).ToString("F1") : null;
                this.label6.Text = !string.IsNullOrWhiteSpace(this.label6.Text) ? ConvertTemp.ConvertCelsiusToFahrenheit(double.Parse(this.label6.Text)).ToString("F1") : null;
                this.label7.Text = !string.IsNullOrWhiteSpace(this.label7.Text) ? ConvertTemp.ConvertCelsiusToFahrenheit(double.Parse(this.label7.Text)).ToString("F1") : null;
                this.label8.Text = !string.IsNullOrWhiteSpace(this.label8.Text) ? ConvertTemp.ConvertCelsiusToFahrenheit(double.Parse(this.label8.Text)).ToString("F1") : null;
                this.label9.Text = !string.IsNullOrWhiteSpace(this.label9.Text) ? ConvertTemp.ConvertCelsiusToFahrenheit(double.Parse(this.label9.Text)).ToString("F1") : null;

                this.celsius = false;
            }
        }

        /// <summary>
        /// All nine assignments run synchronously before the first await, so the labels are updated
        /// by the time the call returns. The trailing Task.Yield only defers the method's
        /// completion, and as an async void method it gives the caller nothing to await.
        /// </summary>
        public async void SetPointsVisibility(bool status)
        {
                            label1.IsVisible = status;
                            label2.IsVisible = status;
                            label3.IsVisible = status;
                            label4.IsVisible = status;
                            label5.IsVisible = status;
                            label6.IsVisible = status;
                            label7.IsVisible = status;
                            label8.IsVisible = status;
                            label9.IsVisible = status;
                            await Task.Yield();
        }
    }
}
