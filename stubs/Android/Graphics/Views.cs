// Stand-in for Android.Views.View's drawing cache and Xamarin.Forms' Android StreamImagesourceHandler
// (no Android here). Nothing draws the screen, so a view's drawing cache is a blank (white) bitmap of its size.
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Graphics;
using SkiaSharp;
using Xamarin.Forms;

namespace Android.Views
{
    public class View
    {
        private Bitmap drawingCache;

        /// <summary>A view of the given size in pixels.</summary>
        public View(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public bool DrawingCacheEnabled { get; set; }

        public void BuildDrawingCache(bool autoScale)
        {
            if (drawingCache != null)
                return;
            var pixels = new SKBitmap(Math.Max(1, Width), Math.Max(1, Height));
            pixels.Erase(SKColors.White);
            drawingCache = new Bitmap(pixels);
        }

        public Bitmap GetDrawingCache(bool autoScale)
        {
            BuildDrawingCache(autoScale);
            return drawingCache;
        }

        public void DestroyDrawingCache()
        {
            drawingCache?.Dispose();
            drawingCache = null;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class StreamImagesourceHandler
    {
        /// <summary>Decodes the picture of a stream or file ImageSource; null when there is none.</summary>
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, global::Android.Content.Context context, CancellationToken cancelationToken = default)
        {
            if (imagesource is FileImageSource file)
                return BitmapFactory.DecodeFile(file.File);
            if (!(imagesource is IStreamImageSource streamSource))
                return null;
            using (var stream = await streamSource.GetStreamAsync(cancelationToken).ConfigureAwait(false))
                return stream == null ? null : BitmapFactory.DecodeStream(stream);
        }
    }
}
