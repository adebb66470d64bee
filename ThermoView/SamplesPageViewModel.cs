/*
 * Base view model for the samples pages. It holds the embedded resource prefix, eight notifying
 * string properties over protected fields, and an abstract Invalidate that subclasses implement to
 * refresh their lists. It also has a helper that crops the image stored under "imagesourcepath"
 * through the IImageConverter resolved from the XLabs Resolver.
 */
using XLabs.Ioc;
using Application = Xamarin.Forms.Application;
using Task = System.Threading.Tasks.Task;

namespace ThermoView
{
    public abstract class SamplesPageViewModel : XLabs.Forms.Mvvm.ViewModel
    {
        /// <summary>
        /// Prefix for embedded resource names; for example, imagePath + "b1.png" gives
        /// "ThermoView.Resources.drawable.b1.png".
        /// </summary>
        protected const string imagePath = "ThermoView.Resources.drawable.";
        protected string sample00;
        protected string sample00txt;
        protected string sample01;
        protected string sample01txt;
        protected string sample10;
        protected string sample10txt;
        protected string sample11;
        protected string sample11txt;

        /// <summary>
        /// Each of these eight properties stores into the protected field of the matching name
        /// through SetProperty; a subclass that writes a field directly skips the change
        /// notification.
        /// </summary>
        public string Sample00
        {
            get { return this.sample00; }
            set
            {
                SetProperty(ref this.sample00, value);
            }
        }

        public string Sample01
        {
            get { return this.sample01; }
            set
            {
                SetProperty(ref this.sample01, value);
            }
        }

        public string Sample10
        {
            get { return this.sample10; }
            set
            {
                SetProperty(ref this.sample10, value);
            }
        }

        public string Sample11
        {
            get { return this.sample11; }
            set
            {
                SetProperty(ref this.sample11, value);
            }
        }

        public string Sample00Txt
        {
            get { return this.sample00txt; }
            set
            {
                SetProperty(ref this.sample00txt, value);
            }
        }

        public string Sample01Txt
        {
            get { return this.sample01txt; }
            set
            {
                SetProperty(ref this.sample01txt, value);
            }
        }

        public string Sample10Txt
        {
            get { return this.sample10txt; }
            set
            {
                SetProperty(ref this.sample10txt, value);
            }
        }

        public string Sample11Txt
        {
            get { return this.sample11txt; }
            set
            {
                SetProperty(ref this.sample11txt, value);
            }
        }

        public abstract void Invalidate();

        /// <summary>
        /// Blocks the calling thread on task.Wait until the crop finishes, so it returns a finished
        /// ImageSource rather than a task, and a fault in the task surfaces as an
        /// AggregateException. Callers check for the "imagesourcepath" key first, since the value
        /// is read and cast to string without a check.
        /// </summary>
        protected Xamarin.Forms.ImageSource GetCroppedImage()
        {
            var imageConverter = Resolver.Resolve<IImageConverter>();
            var task = imageConverter.CropPhoto((string)Application.Current.Properties["imagesourcepath"]);
            task.Wait();
            return task.Result;
        }
    }
}
