/*
 * Holds the overlay's measured size and converts slider positions into a grid cell size for the
 * editable grid view model, which is created once in the constructor.
 */
using System.Linq;
using Xamarin.Forms;
using XLabs.Forms.Mvvm;

namespace ThermoView
{
    public class SetupGridOverPhotoViewModel : ViewModel
    {
        public SetupGridOverPhotoViewModel()
        {
            GridOverImageRelativeLayoutViewModel=new GridOverImageRelativeLayoutEditableViewModel();
        }

        public int Width{ get; set; }


        public int Height { get; set; }

        public GridOverImageRelativeLayoutEditableViewModel GridOverImageRelativeLayoutViewModel { get; private set; }

        public void SliderValueChanged(object sender, ValueChangedEventArgs e)
        {
            // For example, with Width 400, Height 600 and slider value 10: 35 + 10·400/50/3 ≈
            // 61.67, which rounds to 62. At the slider maximum of 25, the result is 102.
            GridOverImageRelativeLayoutViewModel.GridCellSize =
                (int)System.Math.Round(35 + (float)e.NewValue * System.Math.Min(Height,Width)/50d/3d);
        }
    }   

}
