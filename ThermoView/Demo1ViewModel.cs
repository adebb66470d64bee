/*
 * Fills the four sample slots of DemoViewModel with otitis and laringitis images and captions,
 * adult cases in 00 and 10 and kids cases in 01 and 11.
 */
using System.Collections.Generic;

namespace ThermoView
{
    public class Demo1ViewModel : DemoViewModel
    {
        public Demo1ViewModel()
        {
            // Each slot holds three resource names: the base image plus its _p and _t variants,
            // e.g. imagePath + "otitis.png" is ThermoView.Resources.drawable.otitis.png.
            Sample00 = new List<string>
            {
                imagePath + "otitis.png",
                imagePath + "otitis_p.png",
                imagePath + "otitis_t.png"
            };
            Sample00Txt = "Adult otitis";

            Sample01 = new List<string>
            {
                imagePath + "b_otitis.png",
                imagePath + "b_otitis_p.png",
                imagePath + "b_otitis_t.png"
            };
            Sample01Txt = "Kids otitis";

            Sample10 = new List<string>
            {
                imagePath + "laringitis.png",
                imagePath + "laringitis_p.png",
                imagePath + "laringitis_t.png"
            };
            Sample10Txt = "Adult laringitis";

            Sample11 = new List<string>
            {
                imagePath + "b_laringitis.png",
                imagePath + "b_laringitis_p.png",
                imagePath + "b_laringitis_t.png"
            };
            Sample11Txt = "Kids laringitis";
        }
    }
}
