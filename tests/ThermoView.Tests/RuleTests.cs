/*
 * Unit rules for parts that run without the app: how Thermogram colours points and fills the
 * pixels between them, and how MultiDictionary drops a key once it has no values. It also checks
 * ConvertTemp in both directions and Android_ImageConverter's sampling, EXIF rotation, cropping
 * and ARGB packing. The assembly attribute turns off xUnit's parallel runs for every test, so
 * tests touching static state such as Controls.App or Mediator.Instance run one at a time.
 */
using System;
using System.IO;
using System.Threading;
using SkiaSharp;
using Thermalfield;
using ThermoView.Droid;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ThermoView.Tests
{
    public class ThermogramRules
    {
        /// <summary>
        /// Pixels are stored row by row, 4 bytes each. For example, (5, 1) at width 11 starts at 4
        /// × (11 + 5) = 64.
        /// </summary>
        static byte[] Pixel(byte[] image, int width, int x, int y)
        {
            var i = 4 * (y * width + x);
            return new[] { image[i], image[i + 1], image[i + 2], image[i + 3] };
        }

        [Fact]
        public void PointsKeepTheirTemperatureAndPixelsBetweenAreInterpolated()
        {
            // An 11×3 image with two points on the middle row, at x = 0 and x = 10.
            var thermogram = new Thermogram(11, 3);
            thermogram.AddPoint(0, 1, 30);
            thermogram.AddPoint(10, 1, 40);
            var image = thermogram.GetRawImage();

            // 11 × 3 pixels × 4 bytes = 132.
            Assert.Equal(11 * 3 * 4, image.Length);
            // A, R, G, B: the cold point is blue, the point 5 degrees above the average is red,
            // both half transparent.
            Assert.Equal(new byte[] { 128, 0, 0, 255 }, Pixel(image, 11, 0, 1));
            Assert.Equal(new byte[] { 128, 255, 0, 0 }, Pixel(image, 11, 10, 1));
            // Next to the hot point the weighting is near 40: still red.
            Assert.Equal(new byte[] { 128, 255, 0, 0 }, Pixel(image, 11, 9, 1));
            // Midway both weigh the same: 35, the average, warm but not red.
            var middle = Pixel(image, 11, 5, 1);
            // Red is full, green is partly on and blue is off.
            Assert.Equal(255, middle[1]);
            Assert.InRange(middle[2], 100, 254);
            Assert.Equal(0, middle[3]);
        }

        [Fact]
        public void OnlyMoreThanSixTenthsAboveTheAverageIsRed()
        {
            // The average is (36.7 + 36.5 + 35.4 + 35.4) / 4 = 144.0 / 4 = 36.0; the two 35.4
            // points lie 0.6 below it.
            var thermogram = new Thermogram(4, 1);
            thermogram.AddPoint(0, 0, 36.7f);
            thermogram.AddPoint(1, 0, 36.5f);
            thermogram.AddPoint(2, 0, 35.4f);
            thermogram.AddPoint(3, 0, 35.4f);
            var image = thermogram.GetRawImage();

            // The average is 36.0: 0.7 above it is red, 0.5 above it is on the ramp.
            Assert.Equal(new byte[] { 128, 255, 0, 0 }, Pixel(image, 4, 0, 0));
            Assert.NotEqual(new byte[] { 128, 255, 0, 0 }, Pixel(image, 4, 1, 0));
            // Already 0.6 below the average, the point is fully blue.
            Assert.Equal(new byte[] { 128, 0, 0, 255 }, Pixel(image, 4, 2, 0));
        }
    }

    public class MultiDictionaryRules
    {
        [Fact]
        public void RemovingTheLastValueRemovesTheKey()
        {
            var dictionary = new MultiDictionary<string, int>();
            // Duplicates are kept: "a" holds 1, 2, 2.
            dictionary.AddValues("a", new[] { 1, 2, 2 });

            Assert.True(dictionary.RemoveValue("a", 9));
            Assert.Equal(3, dictionary["a"].Count);
            // Removes both 2s at once, leaving only 1.
            Assert.True(dictionary.RemoveAllValue("a", v => v == 2));
            Assert.Equal(new[] { 1 }, dictionary["a"]);
            // Removing the last value drops the key, so every later removal returns false.
            Assert.True(dictionary.RemoveValue("a", 1));
            Assert.False(dictionary.ContainsKey("a"));
            Assert.False(dictionary.RemoveValue("a", 1));
            Assert.False(dictionary.RemoveAllValue("a", v => true));
        }
    }

    public class ConvertTempRules
    {
        [Fact]
        public void ConvertsBothWays()
        {
            // Checked to 6 decimals; at -40 both scales agree.
            Assert.Equal(212, ConvertTemp.ConvertCelsiusToFahrenheit(100), 6);
            Assert.Equal(37, ConvertTemp.ConvertFahrenheitToCelsius(98.6), 6);
            Assert.Equal(-40, ConvertTemp.ConvertFahrenheitToCelsius(-40), 6);
        }
    }

    public class ImageConverterRules : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        readonly string folder = Directory.CreateTempSubdirectory("thermoview-images").FullName;

        public void Dispose() => Directory.Delete(folder, true);

        static SKBitmap Decode(ImageSource source)
        {
            // Waits synchronously for the stream and disposes it once the bitmap is decoded.
            using (var stream = ((StreamImageSource)source).Stream(CancellationToken.None).Result)
                return SKBitmap.Decode(stream);
        }

        /// <summary>A JPEG whose top third is red and the rest blue, with an EXIF orientation when given.</summary>
        string Photo(int width, int height, int? orientation = null)
        {
            // A blue canvas whose top third, height / 3 rows, is painted red, then encoded as a
            // JPEG at quality 95.
            using (var bitmap = new SKBitmap(width, height))
            using (var canvas = new SKCanvas(bitmap))
            {
                canvas.Clear(SKColors.Blue);
                canvas.DrawRect(0, 0, width, height / 3, new SKPaint { Color = SKColors.Red });
                var jpeg = bitmap.Encode(SKEncodedImageFormat.Jpeg, 95).ToArray();
                var path = Path.Combine(folder, Guid.NewGuid() + ".jpg");
                using (var file = File.Create(path))
                {
                    // The first two JPEG bytes are written first, so the optional segment comes
                    // after them and before the rest of the file.
                    file.Write(jpeg, 0, 2);
                    if (orientation != null)
                    {
                        // APP1 "Exif", big-endian TIFF with one IFD entry: Orientation (0x0112), SHORT.
                        file.Write(new byte[] { 0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0,
                            (byte)'M', (byte)'M', 0, 42, 0, 0, 0, 8, 0, 1, 0x01, 0x12, 0, 3, 0, 0, 0, 1,
                            0, (byte)orientation, 0, 0, 0, 0, 0, 0 }, 0, 36);
                    }
                    file.Write(jpeg, 2, jpeg.Length - 2);
                }
                return path;
            }
        }

        [Theory]
        [InlineData(1000, 400, 1)]
        [InlineData(4000, 2000, 2)]
        [InlineData(8000, 4000, 4)]
        public void SampleSizeHalvesWhileBothSidesStayAboveTheTarget(int width, int height, int expected)
        {
            // The target is 1032×498. 1000×400 is already below it, so the result is 1. Sample 2
            // turns 4000×2000 into 2000×1000, still above on both sides. Sample 4 turns 8000×4000
            // into the same 2000×1000, and one more halving would drop the width to 1000.
            Assert.Equal(expected, Android_ImageConverter.CalculateInSampleSize(width, height, 1032, 498));
        }

        [Fact]
        public void APortraitPhotoIsTurnedUpright()
        {
            var converter = new Android_ImageConverter();
            // Two photos of the same size, one tagged with orientation 6 and one untagged.
            using (var turned = Decode(converter.RotateImageToPortrate(Photo(400, 300, 6))))
            using (var plain = Decode(converter.RotateImageToPortrate(Photo(400, 300))))
            {
                // The tagged photo has its sides swapped, while the untagged one keeps 400×300.
                Assert.Equal((300, 400), (turned.Width, turned.Height));
                // Turned clockwise: the red top third is now on the right.
                Assert.True(turned.GetPixel(290, 200).Red > 200);
                Assert.True(turned.GetPixel(10, 200).Blue > 200);
                Assert.Equal((400, 300), (plain.Width, plain.Height));
            }
        }

        [Fact]
        public void CropKeepsTheLowerTwoThirdsAt1032Wide()
        {
            using (var cropped = Decode(new Android_ImageConverter().CropPhoto(Photo(4000, 3000)).Result))
            {
                // Scaled to 1032 wide, 4000×3000 becomes 1032×774, and the lower two thirds are
                // 516 rows; the blue near the top shows the red third is gone.
                Assert.Equal((1032, 516), (cropped.Width, cropped.Height));
                Assert.True(cropped.GetPixel(516, 5).Blue > 200);
            }
        }

        [Fact]
        public void GetImagePacksArgbBytesRowByRow()
        {
            // 24 bytes: 2 rows × 3 pixels × 4 bytes in A, R, G, B order. The second pixel has
            // alpha 128.
            var data = new byte[] { 255, 255, 0, 0, 128, 0, 0, 255, 255, 0, 255, 0, 255, 1, 2, 3, 255, 9, 9, 9, 255, 7, 7, 7 };
            using (var image = Decode(new Android_ImageConverter().GetImage(data, 2, 3)))
            {
                // GetImage(data, 2, 3) yields width 3 and height 2, so rows come before columns in
                // its arguments.
                Assert.Equal((3, 2), (image.Width, image.Height));
                Assert.Equal(new SKColor(255, 0, 0, 255), image.GetPixel(0, 0));
                Assert.Equal(128, image.GetPixel(1, 0).Alpha);
                Assert.Equal(new SKColor(0, 255, 0, 255), image.GetPixel(2, 0));
                Assert.Equal(new SKColor(1, 2, 3, 255), image.GetPixel(0, 1));
            }
        }
    }
}
