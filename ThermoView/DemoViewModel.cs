/*
 * Base view model holding four image lists and four captions, each exposed as a property whose
 * setter raises change notification through the XLabs ViewModel SetProperty. Subclasses fill the
 * slots, as Demo1ViewModel does in its constructor.
 */
using System.Collections.Generic;

namespace ThermoView
{
    public abstract class DemoViewModel : XLabs.Forms.Mvvm.ViewModel
    {
        /// <summary>
        /// Shared with subclasses so they can build full resource names by prefixing a file name.
        /// </summary>
        protected const string imagePath = "ThermoView.Resources.drawable.";

        /// <summary>
        /// Protected backing fields let a subclass write them directly, but that skips the change
        /// notification the setters raise.
        /// </summary>
        protected List<string> sample00;

        protected string sample00txt;

        protected List<string> sample01;

        protected string sample01txt;

        protected List<string> sample10;

        protected string sample10txt;

        protected List<string> sample11;

        protected string sample11txt;

        public List<string> Sample00
        {
            get
            {
                return sample00;
            }
            set
            {
                // SetProperty stores the value and notifies listeners. Only replacing the list
                // notifies; adding to or removing from the existing List<string> raises no change
                // event.
                SetProperty(ref sample00, value);
            }
        }

        public List<string> Sample01
        {
            get
            {
                return sample01;
            }
            set
            {
                SetProperty(ref sample01, value);
            }
        }

        public List<string> Sample10
        {
            get
            {
                return sample10;
            }
            set
            {
                SetProperty(ref sample10, value);
            }
        }

        public List<string> Sample11
        {
            get
            {
                return sample11;
            }
            set
            {
                SetProperty(ref sample11, value);
            }
        }

        /// <summary>
        /// Caption for the Sample00 images; 01, 10 and 11 pair the same way.
        /// </summary>
        public string Sample00Txt
        {
            get
            {
                return sample00txt;
            }
            set
            {
                SetProperty(ref sample00txt, value);
            }
        }

        public string Sample01Txt
        {
            get
            {
                return sample01txt;
            }
            set
            {
                SetProperty(ref sample01txt, value);
            }
        }

        public string Sample10Txt
        {
            get
            {
                return sample10txt;
            }
            set
            {
                SetProperty(ref sample10txt, value);
            }
        }

        public string Sample11Txt
        {
            get
            {
                return sample11txt;
            }
            set
            {
                SetProperty(ref sample11txt, value);
            }
        }
    }
}
