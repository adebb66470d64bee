/*
 * Shows two selector lists, one for whole degrees and one for tenths, and joins a pick from each
 * into one value that is passed to a bound command. The unit mode is read from the application
 * properties when the view is built. A TemperatureModeChanged message sent through Mediator
 * switches the mode later, rebuilds both lists and saves the new mode. The command property is
 * bound again to the ItemSelectedCommand path whenever the binding context changes.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace ThermoView
{
    public partial class TemperatureSelector : ContentView
    {
        public const string ItemSelectedCommandPropertyName = "ItemSelectedCommand";

        public static BindableProperty ItemSelectedCommandProperty =
            BindableProperty.Create<TemperatureSelector, ICommand> (p => p.ItemSelectedCommand, default(ICommand), BindingMode.TwoWay);

        /// <summary>
        /// 0 means the Celsius range is listed and 1 means the Fahrenheit range is listed. It stays
        /// 0 when no "tempUnits" property has been stored.
        /// </summary>
        uint mode;

        public TemperatureSelector()
        {
            InitializeComponent();

            Mediator.Instance.Register((obj) => handleMode(obj), ViewModelMessages.TemperatureModeChanged);
            if (Application.Current.Properties.ContainsKey("tempUnits")) {
                // The unboxing cast needs the stored value to be a boxed uint. Any other stored
                // type throws InvalidCastException.
                this.mode = (uint)Application.Current.Properties["tempUnits"];
            }
                
            var items = new TemperatureValue[10];
            var decimalItems = new TemperatureValue[10];

            if (mode == 0) {
                for (int i = 0; i < 10; i++) {
                    items [i] = new TemperatureValue (i + 28); // 28 - 37
                }

            } else {
                // In Fahrenheit the 10-item array is replaced by 18 items, so the whole degrees
                // run from 82 to 99.
                items = new TemperatureValue[18];
                for (int i = 0; i < 18; i++) {
                    items [i] = new TemperatureValue (i + 82); // 82 - 99

                }
                  
            }
            // The tenths list is 0 to 9 in both modes.
            for (int i = 0; i < 10; i++) {
                decimalItems [i] = new TemperatureValue (i);
            }
            TemperatureValueSelector.ItemsSource = items;
            TemperatureDecimalValueSelector.ItemsSource = decimalItems;
            TemperatureValueSelector.BackgroundColor = Color.FromHex ("0fb9bc");
            TemperatureValueSelector.Opacity = .5;
            TemperatureDecimalValueSelector.BackgroundColor = Color.FromHex ("0f63bc");
            TemperatureDecimalValueSelector.Opacity = .5;
        }


        public ICommand ItemSelectedCommand {
            get { return (ICommand)GetValue (ItemSelectedCommandProperty); }
            set { SetValue (ItemSelectedCommandProperty, value); }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // The old binding is dropped and a new one is set, so the command follows the
            // ItemSelectedCommand path on the new context.
            RemoveBinding(ItemSelectedCommandProperty);
            SetBinding(ItemSelectedCommandProperty, new Binding(ItemSelectedCommandPropertyName));
        }

        private void handleMode(object obj)
        {
            // The message payload must be a bool. true gives the Celsius lists and mode 0, and
            // false gives the Fahrenheit lists and mode 1.
            if ((bool)obj) { // change to C
                var items = new TemperatureValue[10];

                for (int i = 0; i < 10; i++) {
                    items [i] = new TemperatureValue (i + 28); // 28 - 37
                }
                var decimalItems = new TemperatureValue[10];

                for (int i = 0; i < 10; i++) {
                    decimalItems [i] = new TemperatureValue (i);

                }
                TemperatureValueSelector.ItemsSource = items;
                TemperatureDecimalValueSelector.ItemsSource = decimalItems;
                this.mode = 0;
            } else { // change to F
                var items = new TemperatureValue[18];

                for (int i = 0; i < 18; i++) {
                    items [i] = new TemperatureValue (i + 82); // 82 - 99
                }

                var decimalItems = new TemperatureValue[10];

                for (int i = 0; i < 10; i++) {
                    decimalItems [i] = new TemperatureValue (i);
                }
                TemperatureValueSelector.ItemsSource = items;
                TemperatureDecimalValueSelector.ItemsSource = decimalItems;
                this.mode = 1;
            }
            // The mode is stored as a uint, so the constructor's cast can read it back on the next
            // start.
            Application.Current.Properties ["tempUnits"] = this.mode;
            // The save is not waited for: it resumes on the UI thread, where this message is handled.
            Application.Current.SavePropertiesAsync ();

        }
        void HandleItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // A cleared selection, like the ones made further down in this method, does nothing
            // here.
            if (e.SelectedItem == null) {
                return;
            }
            // Both lists need a pick. A pick in only one list just waits for the other.
            if (TemperatureValueSelector.SelectedItem == null || TemperatureDecimalValueSelector.SelectedItem == null) {
                return;
            }
            var itemSelectedCommand = ItemSelectedCommand;
            if (itemSelectedCommand != null && itemSelectedCommand.CanExecute (e.SelectedItem)) {



                float baseTemp = ((TemperatureValue)TemperatureValueSelector.SelectedItem).Celsius;
                float decimalTemp = ((TemperatureValue)TemperatureDecimalValueSelector.SelectedItem).Celsius;
                // Both selections are cleared after their values are read, so the next pair of
                // picks starts fresh.
                TemperatureValueSelector.SelectedItem = null;
                TemperatureDecimalValueSelector.SelectedItem = null;
                // For example, picks 36 and 7 give 36 + 7/10 = 36.7. In mode 1, picks 98 and 6
                // give 98.6, which is passed through ConvertFahrenheitToCelsius before Execute.
                float selectedTemp = baseTemp + (decimalTemp / 10f);
                if (this.mode == 1) {
                    selectedTemp = (float)ConvertTemp.ConvertFahrenheitToCelsius (selectedTemp);
                }
                itemSelectedCommand.Execute (selectedTemp);

            }
        }
    }
}
