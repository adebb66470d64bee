/*
 * Sets up the app's tabbed navigation and a Bluetooth LE connection to a thermometer. The
 * constructor resolves the platform app, builds the main page through GetMainPage, then starts
 * Bluetooth. StartBT hooks adapter events and begins a scan. Devices whose name matches a marker
 * are remembered, the scan timeout stops scanning and connects to the last match, and the
 * connected handler looks up the service and stores a characteristic in the static Characteristic
 * field. The adapter has to be supplied beforehand through SetAdapter.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using XLabs;
using XLabs.Platform.Services;
using XLabs.Platform.Device;
using XLabs.Forms.Controls;
using XLabs.Platform.Mvvm;
using XLabs.Forms.Mvvm;
using XLabs.Ioc;

using Robotics.Mobile.Core.Bluetooth.LE;

namespace ThermoView.Controls
{
  public class App : Application
  {
    private IAdapter adapter;
    private Robotics.Mobile.Core.Bluetooth.LE.IDevice device;

    public static IAdapter Adapter;
    public static ICharacteristic Characteristic;

    static NavigationPage nav;
    static SuperExtendedTabbedPage tabbedPage;

    static readonly Guid ServiceId = new Guid("0000fe18-0000-1000-8000-00805f9b34fb");
    static readonly Guid ReceiveCharId = new Guid("0000fe10-0000-1000-8000-00805f9b34fb");
    static readonly Guid TransmitCharId = new Guid("0000fe10-0000-1000-8000-00805f9b34fb");
    static readonly Guid ResetCharId = new Guid("0000fe10-0000-1000-8000-00805f9b34fb");

    public App ()
    {
      Init ();
      // MainPage is set before StartBT, so the UI exists even if Bluetooth is off or the scan
      // finds nothing.
      this.MainPage = GetMainPage ();
      StartBT ();
    }

    private void StartBT ()
    {
      var platformDevice = Resolver.Resolve<XLabs.Platform.Device.IDevice> ();
      // With no hub or with Bluetooth disabled, no handlers are attached, no scan starts and
      // Characteristic stays unset.
      if (platformDevice.BluetoothHub != null && platformDevice.BluetoothHub.Enabled) {
        adapter = Adapter;

        adapter.DeviceDiscovered += (sender, e) => {
          // Null names are skipped, and each later match overwrites device, so the last match seen
          // before the timeout is the one connected.
          if (e.Device.Name != null && e.Device.Name.Contains("JXB_TTM_")) {
            this.device = e.Device;
          }
        };

        adapter.DeviceConnected += async (sender, e) => {
          // The handler is an async lambda, so failures are caught and reported here rather than
          // escaping it.
          try {
            this.device = e.Device;

            var service = await this.device.GetServiceAsync (ServiceId);
            var readChar = await service.GetCharacteristicAsync (ReceiveCharId);
            var writeChar = await service.GetCharacteristicAsync (TransmitCharId);
            var resetChar = await service.GetCharacteristicAsync (ResetCharId);

            // Only the receive characteristic is stored in the static field.
            App.Characteristic = readChar;
          } catch (Exception ex) {
            Xamarin.Insights.Report(ex);
          }
        };

        adapter.ScanTimeoutElapsed += (sender, e) => {
          adapter.StopScanningForDevices ();

          // If nothing matched, no connection is tried and no new scan is started.
          if (this.device != null) {
            adapter.ConnectToDevice (this.device);
          }
        };

        StartScanning ();
      }
    }

    private void StartScanning ()
    {
      StartScanning (Guid.Empty);
    }

    private void StartScanning (Guid forService)
    {
      // This toggles: called while a scan runs, it stops that scan rather than starting a new one.
      if (adapter.IsScanning) {
        adapter.StopScanningForDevices ();
      } else {
        adapter.StartScanningForDevices (forService);
      }
    }

    public void StopScanning ()
    {
      // Does nothing when StartBT assigned no adapter or when no scan is running.
      if (adapter != null && adapter.IsScanning) {
        adapter.StopScanningForDevices ();
      }
    }

    /// <summary>
    /// StartBT copies Adapter during the constructor, so with Bluetooth enabled this has to be
    /// called before an App is created.
    /// </summary>
    public static void SetAdapter (IAdapter adapter)
    {
      Adapter = adapter;
    }

    public static void Init ()
    {
      Resolver.Resolve<IXFormsApp> ();
    }

    protected override void OnStart ()
    {
      // Handle when your app starts
    }

    protected override void OnSleep ()
    {
      // Starts the save without waiting: the save resumes on this UI thread, so blocking here would
      // deadlock.
      Application.Current.SavePropertiesAsync();
    }

    protected override void OnResume ()
    {
      // Handle when your app resumes
    }

    public static Page GetMainPage ()
    {

      // Each page type is paired with its view model. SamplesPage and Demo each get two view
      // models, and CreatePage picks the pairing by view model type.
      ViewFactory.Register<TakePhotoPage, TakePhotoViewModel>();
      ViewFactory.Register<SamplesPage, SamplesPage1ViewModel> ();
      ViewFactory.Register<SamplesPage, SamplesPage2ViewModel> ();
      ViewFactory.Register<SetupGridOverPhotoPage, SetupGridOverPhotoViewModel>();
      ViewFactory.Register<AquireTemperaturesPage, AquireTemperatureViewModel> ();

      ViewFactory.Register<TemperatureSelector, TemperatureSelectorViewModel>();

      ViewFactory.Register<ThermogramPage, ThermogramViewModel>();

      ViewFactory.Register<Demo, Demo1ViewModel> ();
      ViewFactory.Register<Demo, Demo2ViewModel> ();

      ContentPage demo1 = (ContentPage)ViewFactory.CreatePage<Demo1ViewModel, Demo>();
      ContentPage demo2 = (ContentPage)ViewFactory.CreatePage<Demo2ViewModel, Demo>();

      // On Android both demo pages go into one carousel tab; elsewhere they become two separate
      // tabs with their own titles and icons.
      if (Device.OS == TargetPlatform.Android) {
        var demo = new CaveBirdLabs.Forms.CxPagedCarouselPage {
          PagerPadding = new Thickness (0, 0, 0, 0),
          SelectedPagerItemColor = Color.FromRgb(41,171,226),
          PagerItemColor = Color.FromRgb(153,153,153),
          IsPagerVisible = true
        };

        demo.Children.Add (demo1);
        demo.Children.Add (demo2);

        demo.Title = "DEMO";

        tabbedPage = new SuperExtendedTabbedPage {
          BarTintColor= Color.FromHex("0f9ac4"),
          TintColor = Color.FromHex("0f9ac4"),
          Title = "Smart Thermometer"
        };

        //TempPanel, Select sample type
        var adult = (ContentPage)ViewFactory.CreatePage<SamplesPage1ViewModel, SamplesPage>();
        adult.Title = "ADULTS";
        adult.Icon = "icon_adult.png";

        // The init delegate sets showPopups on the kids page only; the adults page is created
        // without it.
        var kid = (ContentPage)ViewFactory.CreatePage<SamplesPage2ViewModel, SamplesPage>(delegate(SamplesPage2ViewModel m, SamplesPage v){ v.showPopups = true;});
        kid.Title = "KIDS";
        kid.Icon = "icon_kid.png";

        demo.Icon = "icon_demo.png";

        // Tabs are ordered kids, adults, then demo.
        tabbedPage.Children.Add (kid);
        tabbedPage.Children.Add (adult);
        tabbedPage.Children.Add (demo);

        nav = new NavigationPage (tabbedPage);
        nav.BarBackgroundColor = Color.FromHex("0f9ac4");

      } else {
        tabbedPage = new SuperExtendedTabbedPage {
          BarTintColor= Color.White,
          TintColor = Color.FromHex("0f9ac4"),
          Title = "Smart Thermometer"
        };

        //TempPanel, Select sample type
        var adult = (ContentPage)ViewFactory.CreatePage<SamplesPage1ViewModel, SamplesPage>();
        adult.Title = "ADULTS";
        adult.Icon = "icon_adult.png";

        var kid = (ContentPage)ViewFactory.CreatePage<SamplesPage2ViewModel, SamplesPage>(delegate(SamplesPage2ViewModel m, SamplesPage v){ v.showPopups = true;});
        kid.Title = "KIDS";
        kid.Icon = "icon_kid.png";

        demo1.Icon = "icon_demo.png";
        demo1.Title = "DEMO FLU";
        demo2.Icon = "icon_demo_s.png";
        demo2.Title = "DEMO OTHER";

        tabbedPage.Children.Add (kid);
        tabbedPage.Children.Add (adult);
        tabbedPage.Children.Add (demo1);
        tabbedPage.Children.Add (demo2);

        nav = new NavigationPage (tabbedPage);
        nav.BarBackgroundColor = Color.FromHex("0f9ac4");
        nav.BarTextColor = Color.White;

      }

      // nav and tabbedPage are static and replaced on every call, so each call builds a fresh page
      // tree and registers the views again.
      return nav;
    }    
  }

}
