/*
 * Backs the temperature selector view. A bound command stores the chosen value and broadcasts it
 * through the shared mediator. The selection-enabled flag starts off when App.Characteristic is
 * already set, and it is switched off once the mediator reports that acquisitions are completed.
 */
using XLabs.Forms.Mvvm;
using Xamarin.Forms;
using ThermoView.Controls;

namespace ThermoView
{
    [ViewType (typeof(TemperatureSelector))]
    public class TemperatureSelectorViewModel: ViewModel
    {
        public TemperatureSelectorViewModel ()
        {
            if (App.Characteristic != null) {
                this.TemperatureSelectionEnabled = false;
            } else {
                this.TemperatureSelectionEnabled = true;
            }

            // The message payload is ignored, and any completion notice disables further
            // selection.
            Mediator.Instance.Register (o => {
                this.TemperatureSelectionEnabled = false;
            }, ViewModelMessages.TemperatureAquisitionsCompleted);
        }

        public float TemeperatureValue {
            get;
            private set;
        }

        Command _itemSelectedCommand;

        public Command ItemSelectedCommand { 
            get {
                // The command is created on first read and then reused, so bindings see the same
                // instance.
                return _itemSelectedCommand ?? (_itemSelectedCommand = new Command (SetTemperature));
            }
        }

        bool  temperatureSelectionEnabled;
        public bool TemperatureSelectionEnabled { get {
                return temperatureSelectionEnabled;
            } 
            set {
                this.SetProperty (ref temperatureSelectionEnabled, value);
            }
        }
        private void SetTemperature (object parameter)
        {
            if (parameter != null) {
                // The cast below only works if the parameter holds a boxed float.
                this.TemeperatureValue = (float)parameter;
            }
            Mediator.Instance.NotifyColleagues (ViewModelMessages.TemperatureWasSelected, (float)parameter);
        }
    }
}
