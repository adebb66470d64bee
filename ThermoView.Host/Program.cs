// The Android host's part: the launcher starts SplashActivity on the stand-in phone (its folder is
// THERMOVIEW_DEVICE, default ~/.thermoview-device), the main thread runs the app, the screen it comes to is
// printed (the page's title and its tabs); when standard input ends the activity is stopped and the host exits.
using System;
using System.Linq;
using Android.App;
using Xamarin.Forms;

var instrumentation = new Instrumentation();
instrumentation.StartActivitySync(typeof(SplashScreen.SplashActivity));
Console.WriteLine(instrumentation.RunOnMainSync(() =>
{
    var page = instrumentation.CurrentPage;
    return page.Title + (page is MultiPage<Page> tabs ? ": " + string.Join(", ", tabs.Children.Select(tab => tab.Title)) : "");
}));
while (Console.In.ReadLine() != null)
{
}
var activity = instrumentation.CurrentActivity;
if (activity != null)
    instrumentation.CallActivityOnStop(activity);
