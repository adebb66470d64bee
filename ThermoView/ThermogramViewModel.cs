/*
 * Builds the thermogram screen from the grid coordinates and temperatures stored in the
 * application properties. The constructor reads both, sizes the image from the first and ninth
 * grid points, and starts BuildThermogram. That method computes the maximum and average
 * temperature, records the session in SQLite and renders the heat image off the UI thread. When an
 * earlier session exists, it compares against it to set the change text, colors, smiley image and
 * an OxyPlot chart of the last five sessions. All results reach the view through notifying
 * properties, some of them only after the background render completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Color = Xamarin.Forms.Color;
using ImageSource = Xamarin.Forms.ImageSource;
using SQLite;
using XLabs.Ioc;
using Application = Xamarin.Forms.Application;
using System.Threading.Tasks;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace ThermoView
{
    public class ThermogramViewModel : XLabs.Forms.Mvvm.ViewModel
    {
        /// <summary>
        /// Image size in pixels, including a 15-pixel margin on each side; both are set once in the
        /// constructor.
        /// </summary>
        readonly int width;
        readonly int height;
        /// <summary>
        /// Grid origin taken from the first point; CalculateThermogrammSize replaces the initial
        /// value before any use.
        /// </summary>
        int offsetX = 65535;
        int offsetY = 65535;
        Model barModel;
        Color dynamicColor = Color.FromRgba(0, 0, 0, 128);
        Color dynamicFontColor = Color.FromRgba(0, 0, 0, 128);
        bool renderHistory;
        ImageSource smileSource;
        ImageSource imageSource;
        string dynamicInfo = "Run several sessions to get monitoring result";
        /// <summary>
        /// Parallel to points: temperature i belongs to grid point i, so points needs at least as
        /// many entries as temperatures.
        /// </summary>
        readonly float[] temperatures;
        readonly List<Tuple<double, double>> points;
        string thermoInfo;

        public ThermogramViewModel()
        {
            // Both properties are cast without checks, so they must be present and of these exact
            // types before this view model is created.
            points = (List<Tuple<double, double>>)Application.Current.Properties["gridcoordinates"];
            temperatures = (float[])Application.Current.Properties["temperatures"];
            var size = this.CalculateThermogrammSize();
            this.height = size.Item1 + 30;
            this.width = size.Item2 + 30;
            // BuildThermogram is async void: everything up to its first await runs here inside the
            // constructor, the rest runs later, and the caller gets no task to wait on or to
            // observe errors from.
            this.BuildThermogram();
        }

        public Model BarModel
        {
            get { return barModel; }
            set { SetProperty(ref barModel, value); }
        }

        public Color DynamicColor
        {
            get { return dynamicColor; }
            set { SetProperty(ref dynamicColor, value); }

        }

        public bool RenderHistory
        {
            get { return renderHistory; }
            set { SetProperty(ref renderHistory, value); }
        }

        public Color DynamicFontColor
        {
            get { return dynamicFontColor; }
            set { SetProperty(ref dynamicFontColor, value); }

        }

        public ImageSource ImageSource
        {
            get { return imageSource; }
            set { SetProperty(ref imageSource, value); }

        }

        public string DynamicInfo
        {
            get { return dynamicInfo; }
            set { SetProperty(ref dynamicInfo, value); }

        }

        public ImageSource SmileSource
        {
            get { return smileSource; }
            set { SetProperty(ref smileSource, value); }

        }

        public string ThermoInfo
        {
            get { return thermoInfo; }
            set { SetProperty(ref thermoInfo, value); }
        }

        /// <summary>
        /// Takes the span between points[0] and points[8] as the thermogram extent, so the grid
        /// needs at least nine points. For example, (100, 200) and (300, 260) give height 200,
        /// width 60 and offsets 100 and 200, and the constructor's margin then makes a 230 by 90
        /// image.
        /// </summary>
        private Tuple<int, int> CalculateThermogrammSize()
        {
            var height = (int)Math.Abs(this.points[0].Item1 - this.points[8].Item1);
            var width = (int)Math.Abs(this.points[0].Item2 - this.points[8].Item2);
            this.offsetX = (int)this.points[0].Item1;
            this.offsetY = (int)this.points[0].Item2;
            return new Tuple<int, int>(height, width);
        }

        /// <summary>
        /// Scales by ten and truncates toward zero; for example, 36.57 becomes 365.
        /// </summary>
        private int TtoI(float temperature)
        {
            return (int)(temperature * 10);
        }

        private async void BuildThermogram()
        {
            // A single pass finds the max, the min and the sum. With an empty temperatures array
            // the average becomes 0/0, which is NaN, and maxTemp stays float.MinValue.
            float minTemp = float.MaxValue;
            float maxTemp = float.MinValue;
            float avTemp = 0;
            for (int i = 0; i < temperatures.Length; i++)
            {
                if (this.temperatures[i] > maxTemp)
                {
                    maxTemp = this.temperatures[i];

                }
                if (this.temperatures[i] < minTemp)
                {
                    minTemp = this.temperatures[i];
                }
                avTemp = avTemp + this.temperatures[i];
            }
            avTemp = avTemp / this.temperatures.Length;

            SQLiteConnection conn = Resolver.Resolve<ISQLite>().GetConnection();
            SessionResult lastRecord = null;
            TableQuery<SessionResult> table = conn.Table<SessionResult>();
            List<SQLiteConnection.ColumnInfo> info = conn.GetTableInfo("SessionResult");

            // No column info means the table does not exist yet, so it is created and there is no
            // history to show. A table that exists but is empty leaves RenderHistory at its
            // previous value and lastRecord null.
            if (!info.Any())
            {
                conn.CreateTable<SessionResult>();
                this.RenderHistory = false;
            }
            else if (table.Count() > 0)
            {
                // This runs before the insert below, so it finds the previous session rather than
                // the current one.
                lastRecord = table.OrderByDescending(s => s.Timestamp).FirstOrDefault(s => s.Timestamp < DateTime.UtcNow);
                this.RenderHistory = true;
            }

            // Values are stored in Celsius, because conversion to the display unit happens only
            // after this insert.
            conn.Insert(new SessionResult()
            {
                Timestamp = DateTime.UtcNow,
                AvgTemp = avTemp,
                MaxTemp = maxTemp,
                AreaId = 0
            });

            var thermogram = new Thermalfield.Thermogram(this.width, this.height);

            for (int i = 0; i < this.temperatures.Length; i++)
            {

                // Shifts each point so that the first grid point lands at (15, 15), the inner
                // corner of the margin.
                thermogram.AddPoint(
                    (float)(this.points[i].Item1 - this.offsetX + 15),
                    (float)(this.points[i].Item2 - this.offsetY + 15),
                    temperatures[i]);
            }

            // Rendering runs on a worker thread, and control returns to the constructor here, so
            // the property updates that follow arrive after construction.
            var buffer = await Task.Run(() => thermogram.GetRawImage());

            var imageConverter = Resolver.Resolve<IImageConverter>();
            if (null != imageConverter)
            {
                this.ImageSource = imageConverter.GetImage(buffer, this.height, this.width);
            }

            uint units = 0;
            if (Application.Current.Properties.ContainsKey("tempUnits"))
            {
                // The value is unboxed as uint, so the stored value must be a boxed uint; 1
                // selects Fahrenheit and any other value keeps Celsius.
                units = (uint)Application.Current.Properties["tempUnits"];
            }

            if (units == 1)
            {
                maxTemp = (float)ConvertTemp.ConvertCelsiusToFahrenheit(maxTemp);
                avTemp = (float)ConvertTemp.ConvertCelsiusToFahrenheit(avTemp);
            }

            this.ThermoInfo = string.Format("T max={0:0.00} T avg={1:0.00} \n Date: {2}", maxTemp, avTemp, DateTime.Now);

            if (null != lastRecord)
            {
                string dynInfo = string.Empty;

                if (units == 1)
                {
                    // The stored record is converted only in memory; no update is written back.
                    lastRecord.AvgTemp = ConvertTemp.ConvertCelsiusToFahrenheit(lastRecord.AvgTemp);
                    lastRecord.MaxTemp = ConvertTemp.ConvertCelsiusToFahrenheit(lastRecord.MaxTemp);
                }
                // Both sides are rounded to one decimal as floats before comparing, so equal rounded
                // values compare equal. For example, 36.74 against 36.66 becomes 36.7 against 36.7.
                maxTemp = (float)Math.Round(maxTemp, 1);
                lastRecord.MaxTemp = (float)Math.Round(lastRecord.MaxTemp, 1);
                avTemp = (float)Math.Round(avTemp, 1);
                lastRecord.AvgTemp = (float)Math.Round(lastRecord.AvgTemp, 1);
                // A change must exceed 0.1 degree after rounding to count. For example, max 37.2
                // against 36.8 gives "T max increased by 0.4", while 36.8 against 37.2 gives "T
                // max decreased by -0.4", because the signed difference is printed.
                if (maxTemp - lastRecord.MaxTemp > 0.1)
                    dynInfo = dynInfo + string.Format("T max increased by {0:0.0} \n ", maxTemp - lastRecord.MaxTemp);
                else if (maxTemp - lastRecord.MaxTemp < -0.1)
                    dynInfo = dynInfo + string.Format("T max decreased by {0:0.0} \n ", maxTemp - lastRecord.MaxTemp);
                else
                    dynInfo = dynInfo + string.Format("T max has not changed \n ");
                if (avTemp - lastRecord.AvgTemp > 0.1)
                    dynInfo = dynInfo + string.Format("T avg increased by {0:0.0} ", avTemp - lastRecord.AvgTemp);
                else if (avTemp - lastRecord.AvgTemp < -0.1)
                    dynInfo = dynInfo + string.Format("T avg decreased by {0:0.0} ", avTemp - lastRecord.AvgTemp);
                else
                    dynInfo = dynInfo + string.Format("T avg has not changed ");

                var plotModel = new PlotModel();

                // Red when both values rose, green when both fell, and yellow when they were mixed
                // or equal. These tests compare the rounded values directly, without the 0.1
                // margin used for the text.
                if ((maxTemp > lastRecord.MaxTemp) && (avTemp > lastRecord.AvgTemp))
                {
                    this.DynamicColor = Color.FromRgba(124, 20, 20, 128);
                    plotModel.PlotAreaBackground = OxyColor.FromAColor(70, OxyColors.Red);
                    this.SmileSource = ImageSource.FromResource("ThermoView.Resources.drawable.Smile_r.png");
                }
                else if ((maxTemp < lastRecord.MaxTemp) && (avTemp < lastRecord.AvgTemp))
                {
                    this.DynamicColor = Color.FromRgba(20, 124, 20, 128);
                    plotModel.PlotAreaBackground = OxyColor.FromAColor(70, OxyColors.Green);
                    this.SmileSource = ImageSource.FromResource("ThermoView.Resources.drawable.Smile_g.png");
                }
                else
                {
                    this.DynamicColor = Color.FromRgba(139, 139, 1, 128);
                    plotModel.PlotAreaBackground = OxyColor.FromAColor(70, OxyColors.Yellow);
                    this.SmileSource = ImageSource.FromResource("ThermoView.Resources.drawable.Smile_y.png");
                }

                this.DynamicFontColor = this.DynamicColor;
                this.DynamicInfo = dynInfo;

                var maxsources = new List<DataPoint>();
                var avgsources = new List<DataPoint>();
                // This includes the session inserted above, so at least two rows are present, the
                // newest being the current one, read back in Celsius before the conversion below.
                var lastSessions = table.Select(i => i).OrderByDescending(i => i.Timestamp).Take(5).ToList();
                if (units == 1)
                {
                    foreach (var s in lastSessions)
                    {
                        s.AvgTemp = ConvertTemp.ConvertCelsiusToFahrenheit(s.AvgTemp);
                        s.MaxTemp = ConvertTemp.ConvertCelsiusToFahrenheit(s.MaxTemp);
                    }
                }

                var maxValue = Math.Max(lastSessions.Max(s => s.MaxTemp), lastSessions.Max(s => s.AvgTemp));
                var minValue = Math.Min(lastSessions.Min(s => s.MaxTemp), lastSessions.Min(s => s.AvgTemp));
                // Four value steps over the range. If every value is equal, valueStep is 0; timeStep is 0
                // in the same way when only one session is shown.
                var valueStep = (maxValue - minValue) / 4;
                foreach (var s in lastSessions)
                {
                    // X values are OxyPlot's day-based doubles of local time, so timeStep below is
                    // measured in days.
                    maxsources.Add(new DataPoint(DateTimeAxis.ToDouble(s.Timestamp.ToLocalTime()), s.MaxTemp));
                    avgsources.Add(new DataPoint(DateTimeAxis.ToDouble(s.Timestamp.ToLocalTime()), s.AvgTemp));
                }

                var maxTime = Math.Max(maxsources.Max(s => s.X), avgsources.Max(s => s.X));
                var minTime = Math.Min(maxsources.Min(s => s.X), avgsources.Min(s => s.X));
                // For example, five sessions spread over three days give a major step of one day
                // on the time axis.
                var timeStep = (maxTime - minTime) / 3;

                plotModel.TitleFontSize = 10;
                plotModel.PlotType = PlotType.XY;
                plotModel.Title = "Your thermodynamics";

                plotModel.LegendFontSize = 8;
                plotModel.LegendPosition = LegendPosition.LeftTop;

                var valueAxis = new LinearAxis();
                valueAxis.FontSize = 10;
                valueAxis.MajorStep = valueStep;
                valueAxis.Title = "Temperature";
                valueAxis.StringFormat = "0.0";
                plotModel.Axes.Add(valueAxis);
                var categoryAxis = new DateTimeAxis()
                {
                    IntervalType = DateTimeIntervalType.Days,
                    StringFormat = "MM/dd HH:mm"
                };
                categoryAxis.FontSize = 10;
                categoryAxis.MajorStep = timeStep;

                plotModel.Axes.Add(categoryAxis);

                var maxSeries = new LineSeries();
                var avgSeries = new LineSeries();
                maxSeries.MarkerType = MarkerType.Circle;
                avgSeries.MarkerType = MarkerType.Circle;
                maxSeries.Title = "Max temperature";
                maxSeries.FontSize = 10;
                maxSeries.ItemsSource = maxsources;
                // The max series is drawn with straight segments and the average series with a
                // canonical spline.
                maxSeries.InterpolationAlgorithm = null;
                avgSeries.Title = "Avg temperature";
                avgSeries.FontSize = 10;
                avgSeries.ItemsSource = avgsources;
                avgSeries.InterpolationAlgorithm = InterpolationAlgorithms.CanonicalSpline;

                plotModel.Series.Add(maxSeries);
                plotModel.Series.Add(avgSeries);
                this.BarModel = plotModel;
            }

            // The connection stays open across the await and is closed only when this method
            // reaches its end.
            conn.Close();
        }

        /// <summary>
        /// Weights red, green and blue by 0.299, 0.587 and 0.114, divides the sum by 255 and
        /// subtracts it from 1, then returns black when the result is below 0.5 and white
        /// otherwise.
        /// </summary>
        private Color ContrastColor(Color color)
        {
            int shade = 0;
            double contrastColor = 1 - ((0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255);
            if (contrastColor < 0.5)
            {
                shade = 0;
            }
            else
            {
                shade = 255;
            }

            return Color.FromRgb(shade, shade, shade);
        }

        /// <summary>
        /// BuildThermogram resolves this nested contract through Resolver to get the SQLite
        /// connection.
        /// </summary>
        public interface ISQLite
        {
            SQLiteConnection GetConnection();
        }
    }
}
