using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Instrumentation = Android.App.Instrumentation;
using Keycode = Android.Views.Keycode;
using SkiaSharp;
using Xamarin.Forms;

namespace ThermoView.Tests
{
    /// <summary>
    /// Starts the app as the start does (SplashActivity on the Android stand-in, a fresh device folder)
    /// and drives it as a user would, on the main thread.
    /// </summary>
    public sealed class AppDriver : IDisposable
    {
        public readonly Instrumentation Instrumentation = new Instrumentation();
        public readonly string Device;
        private readonly bool ownDevice;
        [ThreadStatic] private static bool onMain;

        public AppDriver(string thermometer = null, string camera = null, string device = null)
        {
            ownDevice = device == null;
            Device = device ?? Directory.CreateTempSubdirectory("thermoview-device").FullName;
            System.Environment.SetEnvironmentVariable("THERMOVIEW_DEVICE", Device);
            System.Environment.SetEnvironmentVariable("THERMOVIEW_THERMOMETER", thermometer);
            System.Environment.SetEnvironmentVariable("THERMOVIEW_CAMERA", camera);
            // The connected thermometer of an earlier run is kept in a static field.
            Controls.App.Characteristic = null;
            Instrumentation.StartActivitySync(typeof(SplashScreen.SplashActivity));
        }

        public string Gallery => Path.Combine(Device, "sdcard", "Pictures");

        /// <summary>Runs on the main thread, then waits until it is idle.</summary>
        public T Do<T>(Func<T> action)
        {
            if (onMain)
                return action();
            var result = Instrumentation.RunOnMainSync(() =>
            {
                onMain = true;
                try { return action(); }
                finally { onMain = false; }
            });
            Instrumentation.WaitForIdleSync();
            return result;
        }

        public void Do(Action action) => Do(() => { action(); return 0; });

        /// <summary>Waits (at most ten seconds) for work the app handed to other threads.</summary>
        public void Until(Func<bool> condition)
        {
            for (var tries = 0; tries < 200 && !Do(condition); tries++)
                System.Threading.Thread.Sleep(50);
        }

        /// <summary>The innermost page on screen (a tab's page, a pushed page, a modal page).</summary>
        public Page Page => Instrumentation.PagesOnScreen.Last();

        public T Find<T>(string name) where T : Element => Do(() => Page.FindByName<T>(name));

        public void Back() => Instrumentation.SendKeyDownUpSync(Keycode.Back);

        public object Property(string key) => Do(() => Application.Current.Properties.TryGetValue(key, out var value) ? value : null);

        public static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Descendants(child)));

        public T[] All<T>(Element root = null) => Do(() => Descendants(root ?? Page).OfType<T>().ToArray());

        public void Touch(MR.Gestures.Image image) => Do(() => image.OnDown(new MR.Gestures.DownUpEventArgs()));

        public void Touch(MR.Gestures.Label label) => Do(() => label.OnDown(new MR.Gestures.DownUpEventArgs()));

        /// <summary>The popup shown over the page (null when none).</summary>
        public View Popup => Do(() =>
        {
            var layout = (XLabs.Forms.Controls.PopupLayout)((ContentPage)Page).Content;
            return layout.IsPopupActive ? layout.Children.Last() : null;
        });

        public void TapRow(ListView list, int row) => Do(() => list.NotifyRowTapped(row, null));

        /// <summary>Picks a temperature on the measuring page's selector, as the user taps both lists.</summary>
        public void Pick(double temperature)
        {
            var selector = All<TemperatureSelector>().Single();
            Do(() =>
            {
                var whole = selector.FindByName<ListView>("TemperatureValueSelector");
                var tenths = selector.FindByName<ListView>("TemperatureDecimalValueSelector");
                whole.SelectedItem = whole.ItemsSource.Cast<TemperatureValue>().Single(v => v.Celsius == (int)temperature);
                tenths.SelectedItem = tenths.ItemsSource.Cast<TemperatureValue>().Single(v => v.Celsius == (int)Math.Round(temperature * 10) % 10);
            });
        }

        /// <summary>The nine labels over the photo on the page, in row order.</summary>
        public string[] Labels() => Do(() =>
        {
            var grid = Descendants(Page).OfType<GridWithMeasurmentLabelsControl>().First();
            return Enumerable.Range(1, 9).Select(i => grid.FindByName<Label>("label" + i).Text).ToArray();
        });

        /// <summary>A landscape JPEG photo in the gallery, newest of all.</summary>
        public string PhotoInGallery()
        {
            Directory.CreateDirectory(Gallery);
            var path = Path.Combine(Gallery, "IMG_" + DateTime.Now.Ticks + ".jpg");
            using (var bitmap = new SKBitmap(400, 300))
            using (var file = File.Create(path))
                bitmap.Encode(file, SKEncodedImageFormat.Jpeg, 90);
            return path;
        }

        /// <summary>KIDS' first sample, a photo from the gallery, the grid page and on to the measuring page.</summary>
        public void ToMeasuringPage()
        {
            PhotoInGallery();
            TapRow(All<ListView>().Single(), 0);
            Do(() => Page.FindByName<SimpleImageButton>("SelectPhotoButton").ItemSelectedCommand.Execute(null));
            Forward();
            Forward();
        }

        /// <summary>The bottom panel's buttons, as laid out: BottomPanel back, help, forward; the results
        /// page's AdvancedBottomPanel home, T, phone, help, share.</summary>
        public MR.Gestures.Image[] PanelButtons() => Do(() =>
        {
            var panel = (ContentView)Page.FindByName("bottomPanel");
            var images = ((Layout<View>)panel.Content).Children.Cast<MR.Gestures.Image>();
            return images.OrderBy(image => AbsoluteLayout.GetLayoutBounds(image).X).ToArray();
        });

        public void Forward() => Touch(PanelButtons().Last());

        public void Dispose()
        {
            Do(() => Instrumentation.CurrentActivity?.Finish());
            if (ownDevice)
                Directory.Delete(Device, true);
        }
    }
}
