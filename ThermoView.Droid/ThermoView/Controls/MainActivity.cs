/*
 * Android entry activity that prepares platform services and then hands control to the shared App.
 * OnCreate styles the action bar and starts crash reporting if it is not already running. It then
 * either builds the service container or, when the container already exists, points its app
 * context and share service at this activity. Next it initializes OxyPlot and Forms, runs the
 * App's static setup, and loads a new App. OnStop calls StopScanning on that same App instance, so
 * it relies on OnCreate having completed.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Xamarin.Forms.Platform.Android;
using Robotics.Mobile.Core.Bluetooth.LE;
using ThermoView;
using ThermoView.Droid;
using XLabs.Forms;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Mvvm;
using XLabs.Platform.Services.Media;
using SQLite;
using Xamarin.Forms;
using Android.Util;
using MR.Gestures.Android;
using Android.Graphics.Drawables;


namespace ThermoView.Controls
{
	[Activity (Label = "BRIRIRIA Thermometer Lite", ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Icon = "@drawable/icon")]
	public class MainActivity : XFormsApplicationDroid
	{
		/// <summary>
		/// Set at the end of OnCreate and read by OnStop; it stays null until OnCreate finishes.
		/// </summary>
		App application;

        protected override void OnCreate(Bundle bundle)
		 	{
			 	base.OnCreate(bundle);
	            this.ActionBar.SetStackedBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Rgb(15, 154, 196)));
//			Insights
			if (!Xamarin.Insights.IsInitialized) { 
				
			// Only a pending report from a startup crash is purged, and Wait blocks OnCreate until
			// the purge completes.
			Xamarin.Insights.HasPendingCrashReport += (sender, isStartupCrash) => { 
				if (isStartupCrash) { 
					Xamarin.Insights.PurgePendingCrashReports().Wait(); 
				}
			};

			Xamarin.Insights.Initialize("YOUR_INSIGHTS_API_KEY", this, false);
			}

            //			Ioc
            if (!Resolver.IsSet)

				SetIoc();
			else {
				// The container outlives this activity, so a recreated activity only repoints the
				// app context and the share service to itself instead of registering services again.
				var app = Resolver.Resolve<IXFormsApp>() as IXFormsApp<XFormsApplicationDroid>;

				app.AppContext = this;
				((Share.Forms.Plugin.Droid.Android_ShareImplementation)Resolver.Resolve<IShare>()).App = this;
			}



			OxyPlot.Xamarin.Forms.Platform.Android.Forms.Init();




			if (!Xamarin.Forms.Forms.IsInitialized)
					{
						Xamarin.Forms.Forms.Init(this, bundle);
					}

			MR.Gestures.Android.Settings.LicenseKey = "YOUR-MR-GESTURES-LICENSE-KEY";
	        this.ActionBar.SetIcon(new ColorDrawable(this.Resources.GetColor(Android.Resource.Color.Transparent)));
           App.Init();
            App.SetAdapter(new Adapter());


			application = new App();
			LoadApplication(application);

		}

		void SetIoc()
		{
			// After SetResolver, Resolver.IsSet is true, so a later OnCreate in the same process
			// takes the else branch instead of calling this again.
			var ioc = new SimpleContainer();
			var app = new XFormsAppDroid();
			app.Init(this, true);
			// IDevice is registered as a factory that returns the current device; IMediaPicker
			// maps to a type; the other services are registered as single instances.
			ioc.Register<XLabs.Platform.Device.IDevice>(t => AndroidDevice.CurrentDevice)
			   .Register<IMediaPicker, MediaPicker>()
			 	.Register<IDependencyContainer>(ioc)
				.Register<IXFormsApp>(app)
					.Register<IImageConverter>(new Android_ImageConverter())
				   .Register<IShare>(new Share.Forms.Plugin.Droid.Android_ShareImplementation(){App = this})
				.Register<ThermogramViewModel.ISQLite>(new SQLite_Android());
			Resolver.SetResolver(ioc.GetResolver());


		}
       


		protected override void OnStop()
		 {
			 Android.Util.Log.Debug("App state", "OnStop has been called");
			 // Scanning is stopped before base.OnStop runs.
			 application.StopScanning();
			 base.OnStop();
		 }
	}

	}
