// Stand-in for the Android API members the ThermoView head calls (Xamarin.Android; no Android here):
// contexts and activities' attributes, resources, colours and drawables, the action bar, intents (logged on
// standard output, as there is no chooser), the audio manager (its click is logged), Android.Util.Log
// (written to standard error, as logcat). Activities themselves are in Activity.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    /// <summary>
    /// Most members only keep what they are given and hand it back: an Intent keeps one value per
    /// extra name, with a later PutExtra replacing an earlier one, and the action bar keeps its
    /// drawables.
    /// </summary>
    public abstract class Context
    {
        public const string AudioService = "audio";

        public Resources Resources { get; } = new Resources();

        /// <summary>
        /// Only the audio name gives a service here, a new AudioManager on each call. Any other
        /// name gives null, whereas Android returns the matching system service for each name it
        /// knows.
        /// </summary>
        public virtual object GetSystemService(string name) => name == AudioService ? new Android.Media.AudioManager() : null;

        /// <summary>Starts the activity as Android does: after the current work on the main thread.</summary>
        public void StartActivity(Type activityType) => Android.App.MainThread.Instance.Post(() => Android.App.Activity.Launch(activityType));

        /// <summary>No other app is installed to take an intent, so it is written to standard output.</summary>
        public virtual void StartActivity(Intent intent) => Console.WriteLine("StartActivity: " + intent);
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
    }

    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraStream = "android.intent.extra.STREAM";

        private readonly List<KeyValuePair<string, object>> extras = new List<KeyValuePair<string, object>>();

        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; }

        public string Type { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, Android.Net.Uri value) => Put(name, value);

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        private Intent Put(string name, object value)
        {
            extras.RemoveAll(extra => extra.Key == name);
            extras.Add(new KeyValuePair<string, object>(name, value));
            return this;
        }

        public override string ToString() =>
            $"Intent {{ act={Action} typ={Type} flg=0x{(int)Flags:x} extras={{{string.Join(", ", extras.Select(extra => extra.Key + "=" + extra.Value))}}} }}";
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        /// <summary>
        /// Only the transparent colour id resolves. Any other id throws ArgumentException, whereas
        /// Android resolves every colour resource of the app and throws Resources.NotFoundException
        /// for ids it lacks.
        /// </summary>
        public Android.Graphics.Color GetColor(int id) =>
            id == Android.Resource.Color.Transparent ? Android.Graphics.Color.Transparent : throw new ArgumentException("No colour resource " + id);
    }
}

namespace Android
{
    public sealed class Resource
    {
        public sealed class Color
        {
            public const int Transparent = 17170445;
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class ActionBar
    {
        public Android.Graphics.Drawables.Drawable StackedBackground { get; private set; }

        public Android.Graphics.Drawables.Drawable Icon { get; private set; }

        public void SetStackedBackgroundDrawable(Android.Graphics.Drawables.Drawable drawable) => StackedBackground = drawable;

        public void SetIcon(Android.Graphics.Drawables.Drawable icon) => Icon = icon;
    }

    public class Application : Android.Content.Context
    {
        /// <summary>The application's context.</summary>
        public static Android.Content.Context Context { get; } = new Application();
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// Returns nothing, whereas Android's Log.Debug returns the number of bytes written.
        /// </summary>
        public static void Debug(string tag, string message) => Console.Error.WriteLine($"D/{tag}: {message}");
    }
}

namespace Android.Media
{
    public enum SoundEffect
    {
        Click = 0,
    }

    public class AudioManager
    {
        /// <summary>There is no speaker: the sound is written to standard output.</summary>
        public void PlaySoundEffect(SoundEffect effect) => Console.WriteLine("PlaySoundEffect: " + effect);
    }
}

namespace Android.Net
{
    public sealed class Uri
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b, int a = 255)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color Transparent => new Color(0, 0, 0, 0);

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Android.Graphics.Color color)
        {
            Color = color;
        }

        public Android.Graphics.Color Color { get; }
    }
}

namespace Android.Views
{
    public enum Keycode
    {
        Back = 4,
    }
}

// Namespaces the head names in its usings.
namespace Android.Runtime
{
    internal static class NamespaceMarker
    {
    }
}

namespace Android.Widget
{
    internal static class NamespaceMarker
    {
    }
}
