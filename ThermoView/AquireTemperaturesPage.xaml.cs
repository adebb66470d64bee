/*
 * Sets up the temperature acquisition screen: a read-only grid-over-image view model restored from
 * saved settings, and a temperature selector with its own view model. A bottom panel moves back,
 * forward to the thermogram page, or toggles a help popup. A stripe shows a bound status text and
 * opens an external web page when pressed.
 */
using System;
using XLabs.Forms.Controls;
using XLabs.Forms.Mvvm;
using Xamarin.Forms;
using Xamarin;
using XLabs.Ioc;
using Thermalfield;

namespace ThermoView
{
    public partial class AquireTemperaturesPage : ContentPage
    {
        TemperatureSelectorViewModel tempModel;
        GridOverImageRelativeLayoutReadOnlyViewModel viewModel;

        public AquireTemperaturesPage() : base()
        {

            InitializeComponent();

            viewModel = new GridOverImageRelativeLayoutReadOnlyViewModel();
            // Settings are restored before the model is assigned as binding context, so the grid
            // first appears with the saved state.
            viewModel.RestoreFromSettings();
            GridOverImage.BindingContext = viewModel;

            tempModel = new TemperatureSelectorViewModel();
            temperatureSelector.BindingContext = tempModel;

            NavigationPage.SetHasNavigationBar(this, false);

            bottomPanel.OnForwardClicked += () => ForwardClicked();
            bottomPanel.OnHelpClicked += () => HelpClicked();
            bottomPanel.OnBackClicked += () => { this.Navigation.PopAsync(); };
            // The forward button's enabled state follows NavigationEnabled on whatever binding
            // context the panel has.
            bottomPanel.SetBinding(BottomPanel.ForwardEnabledProperty, "NavigationEnabled");
            bottomPanel.BackgroundColor = Color.White;

            // This replaces the Title binding that Stripe's constructor put on the same label
            // property.
            stripe.Text.SetBinding(Label.TextProperty, "BluetoothFound");
            stripe.OnStripeClicked += () => Device.OpenUri(new Uri("http://www.vendor-site.example"));

            Insights.Track("AquireTemperaturePageInit");

        }

        /// <summary>
        /// Pops the current page, as the bottom panel's back handler does.
        /// </summary>
        void OnBackClicked (object sender, EventArgs e) {
            this.Navigation.PopAsync();
        }

        void ForwardClicked() {
            // The page comes from ViewFactory, paired with a ThermogramViewModel.
            this.Navigation.PushAsync(ViewFactory.CreatePage<ThermogramViewModel,ThermogramPage>() as ContentPage);

        }

        void HelpClicked() {
            // Expects the page Content to be a PopupLayout, presumably declared in the XAML.
            var popupLayout = Content as PopupLayout;
            // A second help press while the popup is open only closes it, so the button toggles.
            if (popupLayout.IsPopupActive)
            {
                popupLayout.DismissPopup();
                return;
            }

            var help = new HelpPopup("Please set temperature for the points-markers. You can either use temperature selector (values on the left and decimal values on the right) by measuring temperatures with your IR Body thermometer or use more presice, faster and easier to use SMA(R)T Thermometer device, which sends data automatic via Bluetooth.");
            help.OnCloseClicked += () => popupLayout.DismissPopup();
            // The popup is 80% of the page width and moves up by a quarter of its height; a
            // 400x800 page gives width 320 and offset -200.
            help.WidthRequest = this.Width * 0.8;
            help.TranslationY = -this.Height / 4;

            popupLayout.ShowPopup(help);
        }
    }
}
