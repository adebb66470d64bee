// Stand-in for Android's graphics (Android.Graphics Bitmap, BitmapFactory, Matrix) and
// Android.Media.ExifInterface (no Android here): the members the Android head calls, done with SkiaSharp.
// As on Android, decoding does not apply the EXIF orientation; the app reads it and rotates itself.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public class Bitmap : IDisposable
    {
        public enum Config { Argb8888, Rgb565 }

        public enum CompressFormat { Jpeg, Png }

        internal SKBitmap Pixels { get; private set; }

        internal Bitmap(SKBitmap pixels)
        {
            Pixels = pixels;
            HasAlpha = pixels.AlphaType != SKAlphaType.Opaque;
        }

        public int Width => Pixels.Width;

        public int Height => Pixels.Height;

        /// <summary>False marks the pixels as opaque: their alpha is ignored when encoding.</summary>
        public bool HasAlpha { get; set; }

        public Config GetConfig() => Pixels.ColorType == SKColorType.Rgb565 ? Config.Rgb565 : Config.Argb8888;

        internal static SKImageInfo Info(int width, int height, Config config) => config == Config.Rgb565
            ? new SKImageInfo(width, height, SKColorType.Rgb565, SKAlphaType.Opaque)
            : new SKImageInfo(width, height, SKImageInfo.PlatformColorType, SKAlphaType.Premul);

        /// <summary>Converts the pixels to the config (Rgb565 drops alpha, as Android does).</summary>
        public Bitmap Copy(Config config, bool isMutable)
        {
            var copy = new SKBitmap(Info(Width, Height, config));
            using (var canvas = new SKCanvas(copy))
            {
                canvas.Clear(SKColors.Black);
                canvas.DrawBitmap(Pixels, 0, 0);
            }
            return new Bitmap(copy);
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var pixmap = Pixels.PeekPixels();
            if (!HasAlpha && pixmap.AlphaType != SKAlphaType.Opaque)
                pixmap = pixmap.WithAlphaType(SKAlphaType.Opaque);
            using (var data = pixmap.Encode(format == CompressFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg, quality))
            {
                if (data == null)
                    return false;
                data.SaveTo(stream);
                return true;
            }
        }

        /// <summary>A bitmap of the given colors, each an ARGB int (not premultiplied), row by row.</summary>
        public static Bitmap CreateBitmap(int[] colors, int width, int height, Config config)
        {
            var pixels = new SKBitmap(Info(width, height, config));
            var skColors = new SKColor[width * height];
            for (int i = 0; i < skColors.Length; i++)
                skColors[i] = (SKColor)(uint)colors[i];
            pixels.Pixels = skColors;
            return new Bitmap(pixels);
        }

        /// <summary>
        /// The part (x, y, width, height) of the source, transformed by the matrix as Android does: the
        /// result is as large as the transformed rectangle's bounds, moved to start at 0, 0.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            if (x < 0 || y < 0 || width <= 0 || height <= 0 || x + width > source.Width || y + height > source.Height)
                throw new ArgumentException("The rectangle must lie within the source bitmap.");
            var transform = m?.Value ?? SKMatrix.Identity;
            var bounds = transform.MapRect(new SKRect(0, 0, width, height));
            var result = new SKBitmap(Info((int)Math.Round(bounds.Width), (int)Math.Round(bounds.Height), source.GetConfig()));
            using (var canvas = new SKCanvas(result))
            using (var paint = new SKPaint { FilterQuality = filter ? SKFilterQuality.Low : SKFilterQuality.None })
            {
                canvas.Clear(SKColors.Transparent);
                canvas.Translate(-bounds.Left, -bounds.Top);
                canvas.Concat(ref transform);
                canvas.DrawBitmap(source.Pixels, SKRect.Create(x, y, width, height), new SKRect(0, 0, width, height), paint);
            }
            return new Bitmap(result);
        }

        public void Dispose()
        {
            Pixels?.Dispose();
            Pixels = null;
        }
    }

    public static class BitmapFactory
    {
        public class Options
        {
            /// <summary>Only OutWidth and OutHeight are set; the decode returns null.</summary>
            public bool InJustDecodeBounds { get; set; }

            /// <summary>Decodes at 1/n of the size, n rounded down to a power of two; n &lt;= 1 means 1.</summary>
            public int InSampleSize { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            using (var codec = SKCodec.Create(pathName))
                return Decode(codec, opts);
        }

        public static Bitmap DecodeStream(Stream stream)
        {
            using (var data = SKData.Create(stream))
            using (var codec = SKCodec.Create(data))
                return Decode(codec, null);
        }

        private static Bitmap Decode(SKCodec codec, Options opts)
        {
            if (opts != null)
                opts.OutWidth = opts.OutHeight = -1;
            if (codec == null)
                return null;
            int width = codec.Info.Width, height = codec.Info.Height;
            if (opts != null)
            {
                opts.OutWidth = width;
                opts.OutHeight = height;
                if (opts.InJustDecodeBounds)
                    return null;
            }
            int sampleSize = 1;
            while (sampleSize * 2 <= (opts?.InSampleSize ?? 1))
                sampleSize *= 2;
            // JPEG decodes at 1/2, 1/4, 1/8 natively; any rest is scaled down after decoding.
            var decodedSize = codec.GetScaledDimensions(1f / sampleSize);
            var alphaType = codec.Info.AlphaType == SKAlphaType.Opaque ? SKAlphaType.Opaque : SKAlphaType.Premul;
            var pixels = new SKBitmap(new SKImageInfo(decodedSize.Width, decodedSize.Height, SKImageInfo.PlatformColorType, alphaType));
            var decoded = codec.GetPixels(pixels.Info, pixels.GetPixels());
            if (decoded != SKCodecResult.Success && decoded != SKCodecResult.IncompleteInput)
            {
                pixels.Dispose();
                return null;
            }
            int sampledWidth = Math.Max(1, width / sampleSize), sampledHeight = Math.Max(1, height / sampleSize);
            if (decodedSize.Width > (width + sampleSize - 1) / sampleSize)
            {
                var scaled = pixels.Resize(new SKImageInfo(sampledWidth, sampledHeight, pixels.ColorType, alphaType), SKFilterQuality.Low);
                pixels.Dispose();
                pixels = scaled;
            }
            if (opts != null)
            {
                opts.OutWidth = pixels.Width;
                opts.OutHeight = pixels.Height;
            }
            return new Bitmap(pixels);
        }
    }

    public class Matrix : IDisposable
    {
        internal SKMatrix Value { get; private set; } = SKMatrix.Identity;

        /// <summary>This matrix followed by a scale.</summary>
        public bool PostScale(float sx, float sy)
        {
            Value = Value.PostConcat(SKMatrix.CreateScale(sx, sy));
            return true;
        }

        /// <summary>A rotation (degrees, clockwise on screen) followed by this matrix.</summary>
        public bool PreRotate(float degrees)
        {
            double radians = degrees * Math.PI / 180;
            // Snapped like Skia's own sin/cos, so that quarter turns map pixels exactly.
            float sin = Snap(Math.Sin(radians)), cos = Snap(Math.Cos(radians));
            Value = Value.PreConcat(new SKMatrix(cos, -sin, 0, sin, cos, 0, 0, 0, 1));
            return true;
        }

        private static float Snap(double value) => Math.Abs(value) < 1.0 / (1 << 12) ? 0 : (float)value;

        public void Dispose()
        {
        }
    }
}

namespace Android.Media
{
    public class ExifInterface
    {
        public const string TagOrientation = "Orientation";

        private readonly SKEncodedOrigin origin;

        public ExifInterface(string filename)
        {
            using (var codec = SKCodec.Create(filename))
                origin = codec?.EncodedOrigin ?? SKEncodedOrigin.TopLeft;
        }

        /// <summary>
        /// The orientation ("1" to "8") as the EXIF data gives it; null without one. Skia reports a
        /// missing orientation as the normal one (1), so a stored "1" also reads as null.
        /// </summary>
        public string GetAttribute(string tag)
        {
            if (tag != TagOrientation || origin == SKEncodedOrigin.TopLeft)
                return null;
            return ((int)origin).ToString();
        }
    }
}
