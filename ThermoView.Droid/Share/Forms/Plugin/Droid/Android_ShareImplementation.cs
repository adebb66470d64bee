/*
 * Bridges the shared IShare interface to Android: it plays a click sound effect through the
 * AudioManager and shares text or a JPEG file with other apps through an ACTION_SEND chooser-less
 * intent. Image, status and link sharing all build an intent the same way, filling the text extra
 * and the subject extra, then launching it from the application context. The App property must be
 * assigned before PlayNotification is called, because the audio service is looked up through it.
 * Null titles, statuses and links are replaced by empty strings, so the shared text always
 * contains the " - " separator.
 */
using System;
using XLabs.Forms;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Media;

namespace Share.Forms.Plugin.Droid
{
    /// <summary>
    /// Implementation for Share
    /// </summary>
    public class Android_ShareImplementation : ThermoView.IShare
    {

        public XFormsApplicationDroid App { get; set; }

        public void PlayNotification()
        {
            // Throws if App was never assigned, since the system service is requested from it.
            AudioManager audioManager = (AudioManager)App.GetSystemService(Context.AudioService);
            audioManager.PlaySoundEffect(SoundEffect.Click);
        }

        public void ShareImage(string title, string status, Xamarin.Forms.ImageSource data)
        {
            // Callers must use the string overload, which takes a file path; this overload always
            // throws.
            throw new NotSupportedException();
        }

        public void ShareImage(string title, string status, string data)
        {
         

            var intent = new Intent(Intent.ActionSend);
            // For status "Hot spot" and a null title the text becomes "Hot spot - ".
            intent.PutExtra(Intent.ExtraText, (status ?? string.Empty) + " - " + (title ?? string.Empty));
            intent.PutExtra(Intent.ExtraSubject, title ?? string.Empty);
            // The data argument is read as a file path and turned into a file URI so the receiving
            // app can open the image.
            intent.PutExtra(Intent.ExtraStream, Android.Net.Uri.Parse("file:///"+data));

            intent.SetType("image/jpeg");
            intent.SetFlags(ActivityFlags.ClearTop);
            // An activity started from the application context rather than an Activity needs the
            // NewTask flag.
            intent.SetFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
        }

        public static void Init()
        {

        }

        public void ShareStatus(string status)
        {
            ShareOnService(status);
        }

        public void ShareLink(string title, string status, string link)
        {
            ShareOnService(status, title, link);
        }
        /// <summary>
        /// Share Plugin Share on Service Thread
        /// </summary>
        /// <param name="status"></param>
        /// <param name="title"></param>
        /// <param name="link"></param>
        private void ShareOnService(string status, string title = "", string link = "")
        {

            var intent = new Intent(Intent.ActionSend);
            intent.PutExtra(Intent.ExtraText, (status ?? string.Empty) + " - " + (link ?? string.Empty));
            intent.PutExtra(Intent.ExtraSubject, title ?? string.Empty);

 

            intent.SetType("text/plain");
            intent.SetFlags(ActivityFlags.ClearTop);
            intent.SetFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
        }

    }
}
