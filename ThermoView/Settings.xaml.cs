/*
 * Lets the user pick a temperature unit from a two-item button group. The group's starting
 * selection is read from Application.Current.Properties under "tempUnits" and defaults to the
 * first item. The selection is written back there and persisted each time the page disappears.
 */
namespace ThermoView
{
    using System.Collections.Generic;
    using XLabs.Forms.Controls;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class Settings : ContentPage
    {
        /// <summary>
        /// Held in a field so OnDisappearing can read the final SelectedIndex.
        /// </summary>
        private readonly ButtonGroup buttonGroupTempUnits;

        public Settings()
        {
            this.InitializeComponent();
            // The order here fixes the stored number: index 0 is Celsius and index 1 Farenheit.
            var unitsToSelect = new List<string> { " Celsius ", "Farenheit" };

            // The stored value is a boxed uint, and unboxing must name that exact type, so it is
            // unboxed to uint and then cast to int; a direct (int) unbox would throw
            // InvalidCastException. With no key saved yet, the first item, Celsius, is selected.
            this.buttonGroupTempUnits = new ButtonGroup
                                            {
                                                Rounded = true,
                                                IsNumber = false,
                                                ViewBackgroundColor = Color.White,
                                                BackgroundColor = Color.Silver,
                                                TextColor = Color.White,
                                                BorderColor = Color.White,
                                                OutlineColor = Color.Black,
                                                SelectedBackgroundColor = Color.Silver,
                                                SelectedTextColor = Color.Black,
                                                SelectedBorderColor = Color.Black,
                                                SelectedFrameBackgroundColor =
                                                    Device.OnPlatform(Color.White, Color.White, Color.White),
                                                SelectedIndex = Application.Current.Properties.ContainsKey("tempUnits") ? (int)(uint)Application.Current.Properties["tempUnits"] : 0,
                                                HorizontalOptions =
                                                    LayoutOptions.FillAndExpand,
                                                VerticalOptions =
                                                    LayoutOptions.Center,
                                                Padding =
                                                    new Thickness(5, 5),
                                                Font = Device.OnPlatform(
                                                    Font.
                                                        OfSize("HelveticaNeue-Light", NamedSize.Medium),
                                                    Font.OfSize("Roboto Light", NamedSize.Medium),
                                                    Font.OfSize(
                                                        "Segoe WP Light",
                                                        NamedSize.Medium)),
                                                Items =
                                                    unitsToSelect
                                            };
            // tUnits is a container from the XAML and is available only after InitializeComponent.
            this.tUnits.Children.Add(this.buttonGroupTempUnits);
        }

        /// <summary>
        /// Runs on every disappearance, so the value is rewritten even when the selection did not
        /// change.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Stores the selected index as a uint under "tempUnits", the type its readers unbox.
            Application.Current.Properties["tempUnits"] = (uint)this.buttonGroupTempUnits.SelectedIndex;
            // The save is not waited for: it resumes on this UI thread.
            Application.Current.SavePropertiesAsync();
        }
    }
}
