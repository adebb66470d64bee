/*
 * Connects the temperature acquisition screen to the Bluetooth LE characteristic held on
 * ThermoView.Controls.App. When that characteristic is present, each value update is decoded into
 * a temperature and broadcast through Mediator as TemperatureWasSelected. When it is absent,
 * manual temperature selection is enabled instead. The TemperatureAquisitionsCompleted message
 * later swaps the navigation and selection flags.
 */
using XLabs;
using XLabs.Forms;
using XLabs.Forms.Mvvm;
using XLabs.Ioc;
using Robotics.Mobile.Core.Bluetooth.LE;
using XLabs.Platform.Device;
using Xamarin.Forms;


namespace ThermoView
{
	public class AquireTemperatureViewModel : ViewModel
  {
    #region Private Fields

    private bool navigationEnabled;
    private bool temperatureSelectionEnabled;
    private string btFound = "";
    #endregion

    #region Constructor
    public AquireTemperatureViewModel()
    {
      NavigationEnabled = false;
      TemperatureSelectionEnabled = false;

      // Registering here, in order to prevent repeatetively unregister in code behind.
      Mediator.Instance.Register ((o) => 
      {
        // The completion message carries a bool, and selection is turned off exactly when
        // navigation is turned on.
        NavigationEnabled = (bool)o;
        TemperatureSelectionEnabled = !NavigationEnabled;
      }, ViewModelMessages.TemperatureAquisitionsCompleted);

      if (ThermoView.Controls.App.Characteristic != null)
      {
        BluetoothFound = "SMAT Thermometer connected. Please measure temperatures.";
        ThermoView.Controls.App.Characteristic.StartUpdates ();
        ThermoView.Controls.App.Characteristic.ValueUpdated += (object sender, CharacteristicReadEventArgs e) =>
        {

          var buffer = e.Characteristic.Value;

          // Bytes 3 and 4 are read below, so any packet shorter than five bytes is dropped.
          if (buffer == null || buffer.Length < 5)
          {
            return;
          }

          //received answer
          byte lowByte = buffer [3];
          byte highByte = buffer [4];
          if (highByte == 0)
            highByte = 0x01;
          // Byte 3 is the low byte and byte 4 the high byte of a value in tenths. For example,
          // bytes 0x2C and 0x01 give (1 * 256 + 44) / 10 = 30.0.
          float temperature = (highByte * 256 + lowByte ) / 10.0f;
          // The value goes out boxed as float, and GridOverImageRelativeLayoutReadOnlyViewModel
          // unboxes it with a (float) cast, so the type must stay float.
          Mediator.Instance.NotifyColleagues (ViewModelMessages.TemperatureWasSelected, temperature);


        };

      } else
      {
        BluetoothFound = "SMART Thermometer not found. Please visit www.device-vendor.example";
        // With no device, the user picks the temperatures by hand.
        TemperatureSelectionEnabled = true;
      }
    }

    #endregion

    #region Property Callbacks

    public string BluetoothFound
    {
      get
      {
        return btFound;
      }
      set
      {
        SetProperty(ref btFound, value, "BluetoothFound");
      }
    }

    public bool NavigationEnabled
    {
      get
      {
        return navigationEnabled;
      }
      set
      {
        SetProperty(ref navigationEnabled, value, "NavigationEnabled");
        

      }
    }

    public bool TemperatureSelectionEnabled
    {
      get
      {
        return temperatureSelectionEnabled;
      }
      set
      {
        SetProperty (ref temperatureSelectionEnabled, value, "TemperatureSelectionEnabled");
        
      }
    }

    #endregion

  }
}
