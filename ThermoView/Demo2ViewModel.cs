using System.Collections.Generic;

using Xamarin.Forms;
namespace ThermoView
{
        /// <summary>
        /// Replaces the base view model's samples with a sinusitis, arthritis and mastitis set,
        /// keeping the same Sample/caption slots.
        /// </summary>
        public class Demo2ViewModel : Demo1ViewModel
        {
            public Demo2ViewModel()
            {
				// Each sample lists three embedded resource names in the same order: the plain
				// image, then its "_p" and "_t" variants.
				Sample00 = new List<string>() { "ThermoView.Resources.drawable.sinusitis.png", "ThermoView.Resources.drawable.sinusitis_p.png", "ThermoView.Resources.drawable.sinusitis_t.png" };
                // Every SampleXX list pairs with the SampleXXTxt caption of the same number.
                Sample00Txt = "Adult sinusitis";
                Sample01 = new List<string>() { "ThermoView.Resources.drawable.b_sinusitis.png", "ThermoView.Resources.drawable.b_sinusitis_p.png", "ThermoView.Resources.drawable.b_sinusitis_t.png" };
                Sample01Txt = "Kids sinusitis";

                Sample10 = new List<string>() { "ThermoView.Resources.drawable.arthritis.png", "ThermoView.Resources.drawable.arthritis_p.png", "ThermoView.Resources.drawable.arthritis_t.png" };
                Sample10Txt = "Knee arthritis";
                Sample11 = new List<string>() { "ThermoView.Resources.drawable.mastitis.png", "ThermoView.Resources.drawable.mastitis_p.png", "ThermoView.Resources.drawable.mastitis_t.png" };
                Sample11Txt = "Adult mastitis";

            }

        }
}
