/*
 * Drives the app end to end through AppDriver, one test per job. Tests act on the app inside
 * app.Do and wait for background work with app.Until. They reach pages, popups, labels and stored
 * properties through the driver's helpers. A test that hands the same device folder to two drivers
 * in turn sees in the second run what the first one stored. Readings holds nine Celsius values,
 * one per grid cell, and Shown turns them into the one-decimal labels the grid is expected to
 * show.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Share.Forms.Plugin.Droid;
using SkiaSharp;
using ThermoView.Droid;
using Xamarin;
using Xamarin.Forms;
using XLabs.Forms.Controls;
using XLabs.Ioc;
using Xunit;

namespace ThermoView.Tests
{
    /// <summary>One test a job, each from the start (SplashActivity) on a fresh stand-in phone.</summary>
    public class JobTests
    {
        /// <summary>
        /// Nine values, one for each cell of the 3×3 grid; they serve both as thermometer input and
        /// as manual picks.
        /// </summary>
        static readonly double[] Readings = { 36.1, 36.2, 36.3, 36.4, 36.5, 36.6, 36.7, 36.8, 36.9 };

        /// <summary>
        /// One decimal, so 36.1 is expected as "36.1".
        /// </summary>
        static string[] Shown(double[] readings) => readings.Select(r => r.ToString("F1")).ToArray();

        /// <summary>
        /// Casts the current page; an InvalidCastException follows if the current page is not a
        /// TabbedPage.
        /// </summary>
        static TabbedPage Tabs(AppDriver app) => app.Do(() => (TabbedPage)app.Instrumentation.CurrentPage);

        /// <summary>
        /// Reads the forward flag of the page's "bottomPanel" inside app.Do, so the page can be
        /// read while the app is running.
        /// </summary>
        static bool ForwardEnabled(AppDriver app) => app.Do(() => (bool)app.Page.FindByName<BottomPanel>("bottomPanel").GetValue(BottomPanel.ForwardEnabledProperty));

        [Fact]
        public void Job1_StartShowsTheTabsAndRegistersTheHeadsServices()
        {
            using (var app = new AppDriver())
            {
                var tabs = Tabs(app);
                Assert.Equal("Smart Thermometer", tabs.Title);
                // The demo carousel is the third tab; Job10 also reaches it through index 2.
                Assert.Equal(new[] { "KIDS", "ADULTS", "DEMO" }, app.Do(() => tabs.Children.Select(t => t.Title).ToArray()));
                Assert.IsType<CaveBirdLabs.Forms.CxPagedCarouselPage>(tabs.Children[2]);
                Assert.IsType<Android_ImageConverter>(Resolver.Resolve<IImageConverter>());
                Assert.IsType<Android_ShareImplementation>(Resolver.Resolve<IShare>());
                Assert.IsType<SQLite_Android>(Resolver.Resolve<ThermogramViewModel.ISQLite>());

                // Leaving the app puts it to sleep, which saves the properties without blocking the main thread.
                app.Instrumentation.CallActivityOnStop(app.Instrumentation.CurrentActivity);
                // The properties file is expected under the device folder's "data" directory.
                Assert.True(File.Exists(Path.Combine(app.Device, "data", "PropertyStore.forms")));
            }
        }

        [Fact]
        public void Job2_ThermometerReadingsFillTheGrid()
        {
            // Invariant culture keeps "." as the decimal point, so it cannot clash with the comma
            // that separates readings.
            var readings = string.Join(",", Readings.Select(r => r.ToString(CultureInfo.InvariantCulture)));
            using (var app = new AppDriver(thermometer: readings))
            {
                // The scan ends after its window; then the thermometer is connected.
                app.Until(() => Controls.App.Characteristic != null);
                Assert.NotNull(Controls.App.Characteristic);

                app.ToMeasuringPage();
                // With the thermometer connected, the manual selector is expected to be disabled.
                Assert.False(app.All<TemperatureSelector>().Single().IsEnabled);
                // Forward turns on once all nine cells are filled, so it marks the moment every
                // reading has arrived.
                app.Until(() => ForwardEnabled(app));
                Assert.Equal(Shown(Readings), app.Labels());
                Assert.True(ForwardEnabled(app));
            }
        }

        [Fact]
        public void Job3_KidsAskOnceForReportsConsent()
        {
            // A fresh folder means the first run has no stored answer. Both drivers share it, so
            // the second run sees what the first stored.
            var device = Directory.CreateTempSubdirectory("thermoview-device").FullName;
            using (var app = new AppDriver(device: device))
            {
                // On the first start the consent popup shows, and collection stays off until it is
                // answered.
                var popup = Assert.IsType<ConfirmPopup>(app.Popup);
                Assert.True(Insights.DisableCollection);
                app.Touch(app.Do(() => popup.FindByName<MR.Gestures.Label>("OK")));
                Assert.Null(app.Popup);
                Assert.Equal(true, app.Property("reportsEnabled"));
                Assert.False(Insights.DisableCollection);
            }
            // The same device folder again: the stored answer suppresses the popup and keeps
            // collection on.
            using (var app = new AppDriver(device: device))
            {
                Assert.Null(app.Popup);
                Assert.False(Insights.DisableCollection);
            }
            Directory.Delete(device, true);
        }

        [Fact]
        public void Job4_GalleriesOfferTheSamplesAndTheLastSession()
        {
            var device = Directory.CreateTempSubdirectory("thermoview-device").FullName;
            using (var app = new AppDriver(device: device))
            {
                // Reads the single ListView each time it is called, so the result follows the
                // current tab.
                Func<string[]> titles = () => app.Do(() => app.All<ListView>().Single().ItemsSource.Cast<Sample>().Select(s => s.Title).ToArray());
                Assert.Equal(new[] { "Otisis", "Sinusitis", "Laringitis" }, titles());
                app.Do(() => Tabs(app).CurrentPage = Tabs(app).Children[1]);
                Assert.Equal(new[] { "Otitis", "Sinusitis", "Laringitis" }, titles());
                app.Do(() => Tabs(app).CurrentPage = Tabs(app).Children[0]);
                // Reaching the measuring page leaves a session that the next run offers to
                // continue.
                app.ToMeasuringPage();
            }
            using (var app = new AppDriver(device: device))
            {
                var list = app.All<ListView>().Single();
                var first = app.Do(() => list.ItemsSource.Cast<Sample>().First());
                // The continuation row comes first, and tapping it goes straight to the measuring
                // page.
                Assert.True(first.Continuation);
                Assert.Equal("Continue with your last session", first.Title);
                app.TapRow(list, 0);
                Assert.IsType<AquireTemperaturesPage>(app.Page);
            }
            Directory.Delete(device, true);
        }

        [Fact]
        public void Job5_FahrenheitSettingIsStoredAndUsedBySelector()
        {
            using (var app = new AppDriver())
            {
                // Finds the single Button with that text and raises Clicked through
                // IButtonController. Single throws if there is no such button or more than one.
                Action<string> click = text => app.Do(() => ((IButtonController)app.All<Button>().Single(b => b.Text == text)).SendClicked());
                click("Settings");
                Assert.IsType<Settings>(app.Page);
                click("Farenheit");
                app.Back();
                // The 1u matters: the stored value is expected to be a uint, and a boxed int 1
                // would not compare equal.
                Assert.Equal(1u, app.Property("tempUnits"));
                // Reopened and closed unchanged, the page keeps the stored unit.
                click("Settings");
                app.Back();
                Assert.Equal(1u, app.Property("tempUnits"));

                app.ToMeasuringPage();
                // In Fahrenheit mode the whole-degree entries are expected to run from 82 to 99,
                // which is 18 values.
                var whole = app.Do(() => app.All<TemperatureSelector>().Single().FindByName<ListView>("TemperatureValueSelector").ItemsSource.Cast<TemperatureValue>().Select(v => (int)v.Celsius).ToArray());
                Assert.Equal(Enumerable.Range(82, 18), whole);
                // Picking 98.6 shows "37.0" in the first cell, so the grid labels stay in Celsius.
                app.Pick(98.6);
                Assert.Equal("37.0", app.Labels()[0]);
                // The remaining eight readings, converted to Fahrenheit, fill the rest of the
                // grid.
                foreach (var reading in Readings.Skip(1))
                    app.Pick(ConvertTemp.ConvertCelsiusToFahrenheit(reading));
            }
        }

        [Fact]
        public void Job6_PhotoPageTakesTheGallerysNewestPhoto()
        {
            using (var app = new AppDriver())
            {
                // On a fresh device the first sample row opens the photo page.
                app.TapRow(app.All<ListView>().Single(), 0);
                var photoPage = Assert.IsType<TakePhotoPage>(app.Page);
                var model = (TakePhotoViewModel)photoPage.BindingContext;
                // Runs SelectPhotoButton's command on the app. It returns true only so that app.Do
                // can take it as a value-returning call.
                Func<bool> select = () => app.Do(() => { photoPage.FindByName<SimpleImageButton>("SelectPhotoButton").ItemSelectedCommand.Execute(null); return true; });

                select();
                // With an empty gallery the status says so and forward stays off.
                Assert.Contains("gallery is empty", model.Status);
                Assert.False(ForwardEnabled(app));

                // The first photo is made five minutes older, so the one added next is the newest.
                File.SetLastWriteTime(app.PhotoInGallery(), DateTime.Now.AddMinutes(-5));
                var newest = app.PhotoInGallery();
                select();
                Assert.NotNull(model.ImageSource);
                Assert.True(ForwardEnabled(app));
                app.Forward();
                var grid = Assert.IsType<SetupGridOverPhotoViewModel>(app.Page.BindingContext).GridOverImageRelativeLayoutViewModel;
                Assert.Equal(newest, grid.TemplateImagePath);

                // Leaving the grid page stores the session: going forward again asks first.
                app.Back();
                app.Forward();
                // Forward leaves the photo page in place and shows the confirm popup instead.
                Assert.Same(photoPage, app.Page);
                Assert.IsType<ConfirmPopup>(app.Popup);
            }
        }

        [Fact]
        public void Job7_GridSetupSizesTheCellsAndStoresTheGrid()
        {
            using (var app = new AppDriver())
            {
                // A photo has to be in the gallery before SelectPhotoButton can pick one.
                app.PhotoInGallery();
                app.TapRow(app.All<ListView>().Single(), 0);
                app.Do(() => app.Page.FindByName<SimpleImageButton>("SelectPhotoButton").ItemSelectedCommand.Execute(null));
                app.Forward();
                var model = (SetupGridOverPhotoViewModel)app.Page.BindingContext;
                var editable = app.All<GridOverImageRelativeLayoutEditableControl>().Single();
                app.Do(() =>
                {
                    // Gestures go straight to the editable control; the photo below is expected to
                    // take on exactly this scale, translation and rotation.
                    editable.OnPinching(new MR.Gestures.PinchEventArgs(1.1));
                    editable.OnPanning(new MR.Gestures.PanEventArgs(new Point(10, 5)));
                    editable.OnRotating(new MR.Gestures.RotateEventArgs(3));
                });
                var photo = app.All<Image>(app.All<GridOverImageRelativeLayoutControl>().Single()).First();
                Assert.Same(model.GridOverImageRelativeLayoutViewModel.TemplateImageSource, photo.Source);
                Assert.Equal((1.1, 10.0, 5.0, 3.0), (photo.Scale, photo.TranslationX, photo.TranslationY, photo.Rotation));
                app.Do(() => app.Page.FindByName<ExtendedSlider>("slider").Value = 10);
                Assert.True(model.Width > 0 && model.Height > 0);
                // Example: with a shorter side of 300, 35 + 10 × 300 / 50 / 3 = 35 + 20 = 55.
                var cellSize = (int)Math.Round(35 + 10 * Math.Min(model.Height, model.Width) / 50d / 3d);
                Assert.Equal(cellSize, model.GridOverImageRelativeLayoutViewModel.GridCellSize);

                app.Forward();
                Assert.IsType<AquireTemperaturesPage>(app.Page);
                // Going forward stores the cell size and a positive, finite grid-to-parent scale.
                Assert.Equal(cellSize, app.Property("gridCellSize"));
                var scale = (double)app.Property("gridToParentScale");
                Assert.True(scale > 0 && !double.IsInfinity(scale));
            }
        }

        [Fact]
        public void Job8_NinePicksFillTheGridAndSwitchToFahrenheit()
        {
            using (var app = new AppDriver())
            {
                app.ToMeasuringPage();
                // Forward stays off until all nine cells have a value.
                Assert.False(ForwardEnabled(app));
                foreach (var reading in Readings)
                    app.Pick(reading);
                Assert.Equal(Shown(Readings), app.Labels());
                Assert.True(ForwardEnabled(app));
                // Once the grid is full the selector is disabled.
                Assert.False(app.All<TemperatureSelector>().Single().IsEnabled);

                // Panel button 1 opens help here; on the results page in Job9 the same index hides
                // the cell labels.
                app.Touch(app.PanelButtons()[1]);
                var help = Assert.IsType<HelpPopup>(app.Popup);
                app.Touch(app.Do(() => help.FindByName<MR.Gestures.Label>("Close")));
                Assert.Null(app.Popup);

                var cf = app.All<CFSwitcher>().Single();
                // Tapping the switcher's image relabels every cell; the expected text converts
                // each reading as a float with one decimal.
                app.Do(() => ((MR.Gestures.Image)cf.Content).OnTapped(new MR.Gestures.TapEventArgs()));
                Assert.Equal(Readings.Select(r => ConvertTemp.ConvertCelsiusToFahrenheit((float)r).ToString("F1")), app.Labels());
            }
        }

        [Fact]
        public void Job9_ResultsShowTheHeatMapComparisonShareAndHome()
        {
            using (var app = new AppDriver())
            {
                app.ToMeasuringPage();
                // Only the centre cell, index 4, is hotter: the max is 37.0 and the rest are 36.0.
                var first = new[] { 36.0, 36.0, 36.0, 36.0, 37.0, 36.0, 36.0, 36.0, 36.0 };
                foreach (var reading in first)
                    app.Pick(reading);
                app.Forward();
                var results = Assert.IsType<ThermogramViewModel>(app.Page.BindingContext);
                app.Until(() => results.ImageSource != null);
                var points = (System.Collections.Generic.List<Tuple<double, double>>)app.Property("gridcoordinates");
                using (var map = SKBitmap.Decode(((StreamImageSource)results.ImageSource).Stream(CancellationToken.None).Result))
                {
                    // Side is the span from the first to the last grid point plus 30, a 15 margin
                    // on each side; points 80 apart give 110.
                    var side = (int)Math.Abs(points[0].Item1 - points[8].Item1) + 30;
                    Assert.Equal((side, side), (map.Width, map.Height));
                    // The centre point sits 15 in from its offset to the first point. Its pixel is
                    // pure red at half alpha, while the corner point at (15, 15) is not full red.
                    var centre = map.GetPixel((int)(points[4].Item1 - points[0].Item1) + 15, (int)(points[4].Item2 - points[0].Item2) + 15);
                    Assert.Equal((255, 0, 0, 128), (centre.Red, centre.Green, centre.Blue, centre.Alpha));
                    Assert.NotEqual(255, map.GetPixel(15, 15).Red);
                }
                Assert.Contains("T max=37.00", results.ThermoInfo);
                app.Touch(app.Find<MR.Gestures.Image>("SmileImg"));
                var smile = Assert.IsType<SmilePopup>(app.Popup);
                app.Touch(app.Do(() => smile.FindByName<MR.Gestures.Label>("OK")));
                Assert.Null(app.Popup);
                app.Touch(app.PanelButtons()[1]);
                Assert.All(app.All<Label>(app.All<GridWithMeasurmentLabelsControl>().Single()), label => Assert.False(label.IsVisible));
                // No history is rendered, since this is the first session.
                Assert.False(results.RenderHistory);

                // Measure again (the stripe): the second session is compared with the first.
                app.Do(() => app.Page.FindByName<Stripe>("DynamicInfo").buttonSample.OnDown(new MR.Gestures.DownUpEventArgs()));
                // Every reading is 0.5 higher, so max and average both rise by 0.5 and the bar
                // chart gets two series.
                foreach (var reading in first.Select(r => r + 0.5))
                    app.Pick(reading);
                app.Forward();
                var second = (ThermogramViewModel)app.Page.BindingContext;
                app.Until(() => second.BarModel != null);
                Assert.Equal("T max increased by 0.5 \n T avg increased by 0.5 ", second.DynamicInfo);
                Assert.True(second.RenderHistory);
                Assert.Equal(2, ((OxyPlot.PlotModel)second.BarModel).Series.Count);

                // The share intent is checked through the console text. The finally block restores
                // Console.Out even if Touch throws.
                var output = new StringWriter();
                var console = Console.Out;
                Console.SetOut(output);
                try { app.Touch(app.PanelButtons()[4]); }
                finally { Console.SetOut(console); }
                Assert.True(File.Exists(Path.Combine(app.Device, "sdcard", "shareFile.png")));
                Assert.Contains("android.intent.action.SEND", output.ToString());

                // Home returns to the samples page and clears the stored temperatures.
                app.Touch(app.PanelButtons()[0]);
                Assert.IsType<SamplesPage>(app.Page);
                Assert.Null(app.Property("temperatures"));
            }
        }

        [Fact]
        public void Job10_DemoPagesShowFourSamplesThatTurnOnTap()
        {
            using (var app = new AppDriver())
            {
                var carousel = app.Do(() => (CarouselPage)Tabs(app).Children[2]);
                // Collects the text of each StaticImageButton's inner "imageButton1", in tree
                // order.
                Func<Page, string[]> captions = page => app.Do(() => AppDriver.Descendants(page).OfType<StaticImageButton>().Select(b => b.FindByName<XLabs.Forms.Controls.ImageButton>("imageButton1").Text).ToArray());
                Assert.Equal(new[] { "Adult otitis", "Kids otitis", "Adult laringitis", "Kids laringitis" }, captions(carousel.Children[0]));
                Assert.Equal(new[] { "Adult sinusitis", "Kids sinusitis", "Knee arthritis", "Adult mastitis" }, captions(carousel.Children[1]));

                var tile = app.Do(() => carousel.Children[0].FindByName<StaticImageButton>("sample00"));
                // Each tap moves the tile to its next image: plain, then _p, then _t, then back to
                // plain.
                Func<string> tap = () => app.Do(() => { tile.OnTapped(new MR.Gestures.TapEventArgs()); return tile.SourcesForImage; });
                Assert.Equal("ThermoView.Resources.drawable.otitis.png", app.Do(() => tile.SourcesForImage));
                Assert.Equal("ThermoView.Resources.drawable.otitis_p.png", tap());
                Assert.Equal("ThermoView.Resources.drawable.otitis_t.png", tap());
                Assert.Equal("ThermoView.Resources.drawable.otitis.png", tap());
            }
        }
    }
}
