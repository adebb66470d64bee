/*
 * Acts as the launcher entry point: it shows the splash theme, immediately opens MainActivity and
 * finishes itself, and NoHistory keeps it out of the back stack.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using ThermoView.Controls;

namespace SplashScreen
{
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            StartActivity(typeof(MainActivity));

            this.Finish();
        }
    }

}
