/*
 * Does the Android image work for the shared IImageConverter interface, using BitmapFactory,
 * Matrix and ExifInterface. CropPhoto, TakeViewSnap, GetImage and RotateImageToPortrate each
 * encode a bitmap into an in-memory stream and return an ImageSource. Each call to that source's
 * stream factory wraps the same buffer in a new stream, so the image can be read more than once.
 * TakeViewSnap and OverlayTwoImages also write PNG files to external storage. Large photos are
 * decoded with a sample size so that the whole full-size file is never loaded.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;
using System.IO;
using XLabs.Forms;
using Android.Graphics;
using Android.OS;
using Android.Media;
using Xamarin.Forms;

namespace ThermoView.Droid
{
	public class Android_ImageConverter : IImageConverter
	{
		public async Task<ImageSource> CropPhoto (string source)
		{
			// Target output size; the crop is scaled so that its width becomes exactly this value.
			double ImgWidth = 1032;
			double ImgHeight = 498;

			using (var photoOutputStream = new MemoryStream ()) {
				// Decode the input image bounds only
				var options = new BitmapFactory.Options { InJustDecodeBounds = true };
				BitmapFactory.DecodeFile(source, options);

				var imageHeight = options.OutHeight;
				var imageWidth = options.OutWidth;

				// Keeps the full width and the part below the top third: for a 3000-pixel-high
				// photo, y = 1000 and height = 2000, ending at the bottom edge.
				var rect = new Rectangle (0, imageHeight/6*2, imageWidth, imageHeight/6*4);

			
				// For a 4000×2000 crop this returns 2, because half the height divided by 2 (500)
				// is still above 498, but half the width divided by 2 (1000) is not above 1032.
				int inSampleSize = CalculateInSampleSize((int)rect.Width, (int) rect.Height, (int)ImgWidth, (int)ImgHeight);

				var sampleOptions = new BitmapFactory.Options
				{
					InSampleSize = inSampleSize
				};

				// Decode sampled input image
				using (var imageOrigin = BitmapFactory.DecodeFile(source, sampleOptions)){

                    var matrix = new Matrix();
                    // The crop coordinates are divided by the sample size, so the scale multiplies
                    // it back in: 1032 / 4000 × 2 = 0.516, and the 2000-pixel sampled crop becomes
                    // 1032 pixels wide.
                    double scale = ImgWidth / rect.Width * inSampleSize;
                    matrix.PostScale((float)scale, (float)scale);

					using (var croppedImage = Bitmap.CreateBitmap(imageOrigin, (int) (rect.X/inSampleSize), (int) (rect.Y/inSampleSize), (int) (rect.Width/inSampleSize), (int) (rect.Height/inSampleSize), matrix, true)) {

                          croppedImage.Compress (Bitmap.CompressFormat.Png, 100, photoOutputStream);
				    }
                }
				return ImageSource.FromStream (() => 
				{
					var stream = new MemoryStream(photoOutputStream.GetBuffer());
					stream.Seek(0, SeekOrigin.Begin);
					return stream;
				});
			}
		}

		/// <summary>
		/// Returns the largest power of two that keeps both halved input dimensions above the
		/// target. It returns 1 when the input already fits.
		/// </summary>
		public static int CalculateInSampleSize (int inputWidth, int inputHeight, 
		                                         int outputWidth, int outputHeight)
		{
			var inSampleSize = 1;

			if (inputHeight > outputHeight || inputWidth > outputWidth) {
					

					int halfHeight = inputHeight / 2;
					int halfWidth = inputWidth / 2;

					while ((halfHeight / inSampleSize) > outputHeight
						&& (halfWidth / inSampleSize) > outputWidth) {
						inSampleSize *= 2;
					}
				}

			return inSampleSize;
		}

		
		public ImageSource TakeViewSnap (View view){
		
			Android.Views.View androidView = view.GetNativeView ();
			MemoryStream photoOutputStream = new MemoryStream ();


			using (var imageOrigin = CreateBitmapFromView(androidView))
			{
				var pathExternalStorage = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
				// The tick count keeps file names unique, so earlier snapshots are not
				// overwritten.
				var fileSharePath = System.IO.Path.Combine(pathExternalStorage, "shareFileThermoview"+DateTime.Now.Ticks.ToString()+".png");
				using (var fileShareStream = new FileStream(fileSharePath, FileMode.Create))
				{
					imageOrigin.Compress(Bitmap.CompressFormat.Png, 100, fileShareStream);
					fileShareStream.Close();

					// The same bitmap is encoded a second time into memory for the returned
					// ImageSource; the file path is not returned.
					imageOrigin.Compress (Bitmap.CompressFormat.Png, 100, photoOutputStream);
				}
			}



			return ImageSource.FromStream (() => 
				{
					var stream = new MemoryStream(photoOutputStream.GetBuffer());
					stream.Seek(0, SeekOrigin.Begin);
					return stream;
				});
		}


		/// <summary>
		/// Only image1 is written, to a fixed file name that each call overwrites. The plain path
		/// that is returned is the form ShareImage's string overload expects.
		/// </summary>
		public async Task<String> OverlayTwoImages (ImageSource image1, ImageSource image2){
            var bitmap1 = await GetBitmap(image1);

            var pathExternalStorage = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            var fileSharePath = System.IO.Path.Combine(pathExternalStorage, "shareFile.png");
            var fileShareStream = new FileStream(fileSharePath, FileMode.Create);

            bitmap1.Compress(Bitmap.CompressFormat.Png, 100, fileShareStream);
            fileShareStream.Close();

            return fileSharePath;

            
		}

		public ImageSource GetImage(Byte[] data, int height, int width)
		{
			// data must hold at least 4 × width × height bytes, one group of four per pixel in
			// row-major order.
			int[] intData = new int[height * width];

			for (int i = 0; i < (height * width); i++)
			{
				// Bytes are packed in the order alpha, red, green, blue, matching ARGB_8888 color
				// ints: FF 10 20 30 becomes 0xFF102030, an opaque pixel.
				intData[i] = ((data[4 * i]) << 24) | ((data[4 * i + 1]) << 16) | ((data[4 * i + 2]) << 8) | data[4 * i + 3];
			}

			MemoryStream photoOutputStream = new MemoryStream ();
			using (var imageOrigin = Bitmap.CreateBitmap(intData, width, height, Android.Graphics.Bitmap.Config.Argb8888 )) {
				imageOrigin.HasAlpha = true;
				imageOrigin.Compress (Bitmap.CompressFormat.Png, 100, photoOutputStream);
			}

			return ImageSource.FromStream (() => 
			{
				var stream = new MemoryStream(photoOutputStream.GetBuffer());
				stream.Seek(0, SeekOrigin.Begin);
				return stream;
			});
		}


		public ImageSource RotateImageToPortrate (string mediaFile){
			var options = new BitmapFactory.Options { InJustDecodeBounds = true };
			BitmapFactory.DecodeFile(mediaFile, options);

			var imageHeight = options.OutHeight;
			var imageWidth = options.OutWidth;

			int inSampleSize = 1;
			// A landscape 4000×3000 photo gets 3000 / 800 = 3. Integer division can yield 0, which
			// BitmapFactory treats the same as 1.
			if (imageHeight > 800 || imageWidth > 600) {

				if (imageWidth > imageHeight) 
				{
					inSampleSize = imageHeight / 800; 
				}
				else 
				{
					inSampleSize = imageWidth / 600;
				}
			}


			// Calculate inSampleSize

			options.InSampleSize = inSampleSize;

			// Decode bitmap with inSampleSize set
			options.InJustDecodeBounds = false;
			MemoryStream photoOutputStream = new MemoryStream ();
			using (Bitmap bitmap = BitmapFactory.DecodeFile (mediaFile, options)) {

				Matrix matrix = new Matrix ();

				ExifInterface exif = new ExifInterface (mediaFile);
				string orientStr = exif.GetAttribute (ExifInterface.TagOrientation);
				switch (orientStr) {
				// EXIF orientation 6 means the camera stored the image rotated, so it is turned 90
				// degrees to appear upright. Every other value is encoded unchanged.
				case "6":     //portrait
					matrix.PreRotate (90);
					using (Bitmap bmpRotated = Bitmap.CreateBitmap (bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false)) {
						matrix.Dispose ();
						matrix = null;
						bmpRotated.Compress (Bitmap.CompressFormat.Jpeg, 100, photoOutputStream);
					}
					break;
				default:
					bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, photoOutputStream);
					break;
				}
			}



			return ImageSource.FromStream (() => 
				{
					var stream = new MemoryStream(photoOutputStream.GetBuffer());
					stream.Seek(0, SeekOrigin.Begin);
					return stream;
				});

		
		}
		private Task<Bitmap> GetBitmap (ImageSource image)
		{
			var imageHandler = new StreamImagesourceHandler ();
			return imageHandler.LoadImageAsync (image, global::Xamarin.Forms.Forms.Context);
		}

		public Bitmap CreateBitmapFromView(Android.Views.View view, bool autoScale=true)
		{
			// The view's drawing-cache flag is saved and restored, so the caller's setting
			// survives the capture.
			var viewState = view.DrawingCacheEnabled;
			view.DrawingCacheEnabled = true;
			view.BuildDrawingCache(autoScale);
			// The cache is copied before DestroyDrawingCache frees it. RGB565 drops alpha, and the
			// caller owns and disposes the copy.
			var bitmap = view.GetDrawingCache(autoScale)
			                    .Copy(Bitmap.Config.Rgb565, false);
			view.DrawingCacheEnabled = viewState;
			view.DestroyDrawingCache();
			return bitmap;

		}
	}
}
