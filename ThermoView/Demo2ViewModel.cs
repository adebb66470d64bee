/*
 * Builds on Demo1ViewModel, and its constructor overwrites four inherited sample image lists and
 * their captions with a second demo set covering sinusitis, arthritis and mastitis.
 */
using System.Collections.Generic;

using Xamarin.Forms;
namespace ThermoView
{
        public class Demo2ViewModel : Demo1ViewModel
        {
            public Demo2ViewModel()
            {
				// Each sample is three paths built on the inherited imagePath prefix: the base
				// image, then its _p and _t variants, in that order.
				Sample00 = new List<string>() { imagePath + "sinusitis.png", imagePath + "sinusitis_p.png", imagePath + "sinusitis_t.png" };
                Sample00Txt = "Adult sinusitis";
                Sample01 = new List<string>() { imagePath + "b_sinusitis.png", imagePath + "b_sinusitis_p.png", imagePath + "b_sinusitis_t.png" };
                Sample01Txt = "Kids sinusitis";

                Sample10 = new List<string>() { imagePath + "arthritis.png", imagePath + "arthritis_p.png", imagePath + "arthritis_t.png" };
                Sample10Txt = "Knee arthritis";
                Sample11 = new List<string>() { imagePath + "mastitis.png", imagePath + "mastitis_p.png", imagePath + "mastitis_t.png" };
                Sample11Txt = "Adult mastitis";

            }

        }
}
