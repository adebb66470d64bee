using System.Collections.ObjectModel;
using System.Linq;
using ImageSource = Xamarin.Forms.ImageSource;

namespace ThermoView
{
    /// <summary>
    /// The adults' sample gallery: the kids' gallery with the adults' pictures, keeping the same
    /// "continue" tile when a previous session image path is stored.
    /// </summary>
    public class SamplesPage1ViewModel : SamplesPage2ViewModel
    {
        public SamplesPage1ViewModel()
        {
            // The kids' constructor has already made the "continue" tile when a session is stored;
            // it is kept in front of the adults' samples rather than cropped again.
            this.Sources = new ObservableCollection<Sample>(this.Sources.Where(s => s.Continuation).Concat(new[] {
                new Sample{
                    Title = "Otitis" ,
                    Background = ImageSource.FromResource(imagePath + "a1.png"),
                    FullImg = ImageSource.FromResource(imagePath + "otitis.png")
                },
                new Sample{
                    Title = "Sinusitis" ,
                    Background = ImageSource.FromResource(imagePath + "a2.png"),
                    FullImg = ImageSource.FromResource(imagePath + "sinusitis.png")
                },
                new Sample{
                    Title = "Laringitis" ,
                    Background = ImageSource.FromResource(imagePath + "a3.png"),
                    FullImg = ImageSource.FromResource(imagePath + "laringitis.png")
                }
            }));
        }
    }
}
