/*
 * Supplies the sample list for a samples page: three fixed entries built from embedded images,
 * plus a "Continue with your last session" entry at the front when the application properties hold
 * an "imagesourcepath". The constructor builds the list, and Invalidate adds the continuation
 * entry later if the key has appeared since then; both get its image through the base class
 * cropping helper.
 */
using System;
using System.Collections.ObjectModel;
using ImageSource = Xamarin.Forms.ImageSource;
using XLabs.Ioc;
using Application = Xamarin.Forms.Application;
using Task = System.Threading.Tasks.Task;

namespace ThermoView
{
    public class SamplesPage2ViewModel : SamplesPageViewModel
    {
        /// <summary>
        /// The constructor, Invalidate and the Sources property all read and write this one
        /// collection.
        /// </summary>
        private ObservableCollection<Sample> samples;

        public override void Invalidate()
        {
            // With the three fixed entries, a count of four means the continuation entry is
            // already at the front, so repeated calls add it at most once.
            if (Application.Current.Properties.ContainsKey("imagesourcepath") && samples.Count < 4)
            {
                samples.Insert(0, new Sample()
                {
                    Title = "Continue with your last session",
                    Background = this.GetCroppedImage(),
                    Continuation = true
                });
            }
            this.Sources = samples;
        }
            
        public SamplesPage2ViewModel()
            : base()
        {
            this.samples = new ObservableCollection<Sample>() { 
                new Sample{ 
                    Title = "Otisis" , 
                    Background = ImageSource.FromResource(imagePath + "b1.png"),
                    FullImg = ImageSource.FromResource(imagePath + "b_otitis.png")
                },
                new Sample{ 
                    Title = "Sinusitis" , 
                    Background = ImageSource.FromResource(imagePath + "b2.png"),
                    FullImg = ImageSource.FromResource(imagePath + "b_sinusitis.png")
                },
                new Sample{ 
                    Title = "Laringitis" , 
                    Background = ImageSource.FromResource(imagePath + "b3.png"),
                    FullImg = ImageSource.FromResource(imagePath + "b_laringitis.png")
                }
            };

            // This check runs only at construction time; if the key is set later, Invalidate adds
            // the entry instead.
            if (Application.Current.Properties.ContainsKey("imagesourcepath"))
            {
                samples.Insert(0, new Sample()
                {
                    Title = "Continue with your last session",
                    Background = this.GetCroppedImage(),
                    Continuation = true
                });
            }

        }

        public ObservableCollection<Sample> Sources
        {
            get { return this.samples; }
            set
            {
                SetProperty(ref samples, value);
            }
        }
    }
}
