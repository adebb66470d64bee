/*
 * Declares platform-supplied image work: building images from raw bytes, rotating a media file,
 * snapshotting a view, and asynchronously overlaying two images or cropping a photo.
 */
using System.Threading.Tasks;

using Xamarin.Forms;

namespace ThermoView
{
	public interface IImageConverter
	{	
		ImageSource GetImage(byte[] data, int height, int width);
		ImageSource RotateImageToPortrate(string mediaFile);
		Task<string> OverlayTwoImages(ImageSource image1, ImageSource image2);
        ImageSource TakeViewSnap(View view);
        Task<ImageSource> CropPhoto(string source);
	}

}
