/*
 * Lets the user take a photo with the camera or pick one from the gallery, then publishes it to
 * the rest of the app. Both commands resolve the media picker lazily, clear the current image,
 * show the result at full opacity and broadcast the file path and image through the Mediator.
 * After that, navigation is enabled. Until a photo arrives, navigation stays disabled and the
 * image is dimmed to 0.4. Failures and cancellations are reported through Status.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

using XLabs.Forms.Mvvm;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services.Media;

namespace ThermoView
{
	/// <summary>
	/// View model for taking a photo.
	/// </summary>
	[ViewTypeAttribute(typeof(TakePhotoPage))]	
	public class TakePhotoViewModel : ViewModel
	{
		/// <summary>
		/// The synchronization context is captured at construction, so TakePicture's continuation
		/// updates bound properties on the thread that created this view model.
		/// </summary>
		private readonly TaskScheduler _scheduler = TaskScheduler.FromCurrentSynchronizationContext();
        private bool navigationEnabled;
        private Command _selectPictureCommand;
	    private Command _takePictureCommand;
        private ImageSource _imageSource;
		private IMediaPicker _mediaPicker;
		private string _status;
	    private double imageOpacity = 1.0;

        public TakePhotoViewModel()
        {
            Setup();
            // This stays false until a photo has been taken or selected successfully.
            NavigationEnabled = false;
            ImageOpacity = 0.4;

        }

        public double ImageOpacity
        {
            get { return imageOpacity; }
            set { SetProperty(ref imageOpacity, value); }

        }

        public bool NavigationEnabled
        {
            get { return navigationEnabled; }
            set
            {
                SetProperty(ref navigationEnabled, value);
            }
        }

        public ImageSource ImageSource
		{
			get { return _imageSource; }
			set { SetProperty(ref _imageSource, value); }
		}

		public Command TakePictureCommand
	    {
	        get
	        {
	            // Each command is created once on first access, and its can-execute check always
	            // returns true.
	            return _takePictureCommand ?? (_takePictureCommand = new Command(async () => await TakePicture(), () =>
	            {
	                return true;
	            }));
	        }
	    }

	    public Command SelectPictureCommand
	    {
	        get
	        {
	            return _selectPictureCommand ?? (_selectPictureCommand = new Command(async () => await SelectPicture(),
	                () =>
	                {
	                    return true;
	                }));
	        }
	    }

		public string Status
		{
			get { return _status; }
			private set { SetProperty(ref _status, value); }
		}

		private void Setup()
		{
			// The picker is resolved only once. DependencyService is tried first, and the device's
			// own MediaPicker is the fallback.
			if ( _mediaPicker != null )
				return;

			IDevice device = Resolver.Resolve<IDevice>();
		    _mediaPicker = DependencyService.Get<IMediaPicker>() ?? device.MediaPicker;
		}

		private async Task<MediaFile> TakePicture()
		{
			Setup ();
		    // Clearing the image first makes the view drop the previous photo while the camera is
		    // open.
		    ImageSource = null;

            

            return await this._mediaPicker.TakePhotoAsync(new CameraMediaStorageOptions
			{
				DefaultCamera = CameraDevice.Rear,
			    MaxPixelDimension = 400,
			    SaveMediaOnCapture = true,
			}).ContinueWith(t =>
			{
				// On fault, Status gets the inner exception's text; on cancel, it gets "Canceled".
				// In both cases the task result is null, and navigation and the broadcast are
				// skipped.
				if (t.IsFaulted)
				    Status = t.Exception.InnerException.ToString();
				else if (t.IsCanceled)
					Status = "Canceled";
				else
				{
                    ImageOpacity = 1.0;
					MediaFile mediaFile = t.Result;
                   
				    // On Android, the image is built through IImageConverter's portrait rotation
				    // from the saved file path; other platforms read the media stream directly.
				    if (Device.OS == TargetPlatform.Android)
				    {
				        ImageSource =  Resolver.Resolve<IImageConverter>().RotateImageToPortrate(mediaFile.Path);
				    }
				    else
				    {
				        ImageSource = ImageSource.FromStream(() => mediaFile.Source);
				    }

                    
                    // The broadcast carries both the file path and the resulting ImageSource, so
                    // listeners can use either one.
                    Mediator.Instance.NotifyColleagues(ViewModelMessages.PhotoWasChosen, new Tuple<string, ImageSource>(mediaFile.Path,ImageSource));
				    NavigationEnabled = true;
				    return mediaFile;
				}

				return null;
			}, _scheduler);
		}


		private async Task SelectPicture()
		{
			Setup ();
            ImageSource = null;

			try
			{
				// Unlike TakePicture, any failure here, including cancellation, surfaces as an
				// exception and is caught below, with its message placed in Status.
				MediaFile mediaFile = await this._mediaPicker.SelectPhotoAsync(new CameraMediaStorageOptions
				{
					DefaultCamera = CameraDevice.Front,
                    MaxPixelDimension = 400
				});

				ImageOpacity = 1.0;							
                
				if (Device.OS == TargetPlatform.Android)
				{
				    ImageSource = Resolver.Resolve<IImageConverter>().RotateImageToPortrate(mediaFile.Path);
				}
				else
				{
				    ImageSource =  ImageSource.FromStream(() => mediaFile.Source);
				}
			    Mediator.Instance.NotifyColleagues(ViewModelMessages.PhotoWasChosen, new Tuple<string,ImageSource>(mediaFile.Path, ImageSource));

			    NavigationEnabled = true;
			}
			catch (Exception exc)
			{
                Status = exc.Message;                
            }
		}

		private static double ConvertBytesToMegabytes( long bytes )
		{
			return ( bytes / 1024f ) / 1024f;
		}
	}
}
