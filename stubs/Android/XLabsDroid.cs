// Stand-in for the Android halves of XLabs (XLabs.Forms.Droid, XLabs.Platform.Droid; not served by any package
// registry here): the application activity, the application object and the phone (its Bluetooth radio is on;
// its camera and gallery are the MediaPicker in Graphics/Storage.cs).
using XLabs.Platform.Services;
using XLabs.Platform.Services.Media;

namespace XLabs.Forms
{
    public class XFormsApplicationDroid : Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
    }
}

namespace XLabs.Platform.Mvvm
{
    public class XFormsAppDroid : IXFormsApp<XLabs.Forms.XFormsApplicationDroid>
    {
        public XLabs.Forms.XFormsApplicationDroid AppContext { get; set; }

        public void Init(XLabs.Forms.XFormsApplicationDroid context, bool initServices = true) => AppContext = context;
    }
}

namespace XLabs.Platform.Services
{
    public class BluetoothHub : IBluetoothHub
    {
        /// <summary>The phone has a radio and it is on.</summary>
        public bool Enabled => true;
    }
}

namespace XLabs.Platform.Device
{
    public class AndroidDevice : IDevice
    {
        public static IDevice CurrentDevice { get; } = new AndroidDevice();

        public IBluetoothHub BluetoothHub { get; } = new BluetoothHub();

        public IMediaPicker MediaPicker { get; } = new MediaPicker();
    }
}
