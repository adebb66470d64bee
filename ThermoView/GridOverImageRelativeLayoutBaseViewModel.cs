/*
 * Holds view model state for a grid laid over a template image: cell size, control size, the
 * grid-to-control ratio, the image transform and the image itself, each raising change
 * notifications through SetProperty. PushIntoSettings writes these into
 * Application.Current.Properties and starts a save. RestoreFromSettings reads them back with
 * defaults and rebuilds the image, either from memory or from the saved path. The saved ratio, not
 * the raw cell size, lets the layout control fit the grid to a control of a different size after a
 * restore.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using XLabs.Forms.Mvvm;
using XLabs.Ioc;
using Xamarin.Forms;
using System.Collections.Generic;

namespace ThermoView
{
    public class GridOverImageRelativeLayoutBaseViewModel : ViewModel
    {
        /// <summary>
        /// This is the starting cell size before any restore; RestoreFromSettings uses 20 instead
        /// when no size was saved.
        /// </summary>
        protected int gridCellSize = 35;
        protected List<Tuple<double, double>> childrenPositions;
        protected int controlHeight;
        protected int controlWidth;
        protected double gridToParentScale;
        protected Xamarin.Forms.ImageSource image;
        protected double rotation;
        protected double scale = 1;
        protected double translationX;
        protected double translationY;

        /// <summary>
        /// Sized for nine values. Only temperatureValuesS is touched here, and only when
        /// RestoreFromSettings replaces it.
        /// </summary>
        protected float[] temperatureValues = new float[9];
        protected string[] temperatureValuesS = new string[9];

        public List<Tuple<double, double>> ChildrenPositions
        {
            get { return childrenPositions; }
            set { SetProperty(ref childrenPositions, value); }
        }

        public int GridCellSize
        {
            get { return gridCellSize; }
            set { SetProperty(ref gridCellSize, value); }
        }

        public double GridToParentScale
        {
            get { return gridToParentScale; }
            set { SetProperty(ref gridToParentScale, value); }
        }

        public int ControlWidth
        {
            get { return controlWidth; }
            set { SetProperty(ref controlWidth, value); }
        }

        public int ControlHeight
        {
            get { return controlHeight; }
            set { SetProperty(ref controlHeight, value); }
        }

        public double Rotation
        {
            get { return rotation; }
            set { SetProperty(ref rotation, value); }
        }

        public double Scale
        {
            get { return scale; }
            set { SetProperty(ref scale, value); }
        }

        public double TranslationX
        {
            get { return translationX; }
            set { SetProperty(ref translationX, value); }
        }

        public double TranslationY
        {
            get { return translationY; }
            set { SetProperty(ref translationY, value); }
        }

        public Xamarin.Forms.ImageSource TemplateImageSource
        {
            get { return image; }
            set { SetProperty(ref image, value); }
        }

        /// <summary>
        /// Plain property with no change notification; it is saved and restored as a file path
        /// string.
        /// </summary>
        public string TemplateImagePath { get; set; }

        public void PushIntoSettings()
        {
            // Stores the cell size as a fraction of the smaller control side, e.g. 35 / min(400,
            // 350) = 0.1. The layout control later multiplies this by its own smaller side.
            Application.Current.Properties["gridToParentScale"] = (double)gridCellSize/Math.Min(ControlWidth, ControlHeight);
            Application.Current.Properties["gridCellSize"] = gridCellSize;
            Application.Current.Properties["rotation"] = rotation;
            Application.Current.Properties["scale"] = scale;
            Application.Current.Properties["translationX"] = translationX;
            Application.Current.Properties["translationY"] = translationY;
            Application.Current.Properties["imagesourcepath"] = TemplateImagePath;
            // The image source and grid positions are taken out before the save and set again after
            // it, so they live only in memory for this session and are not in the saved store. The
            // save is not waited for, as it resumes on the UI thread.
            Application.Current.Properties.Remove("imagesource");
            Application.Current.Properties.Remove("gridcoordinates");
            Application.Current.SavePropertiesAsync();
            Application.Current.Properties["imagesource"] = image;
            Application.Current.Properties["gridcoordinates"] = ChildrenPositions;

        }

        public void RestoreFromSettings()
        {
            
            // A key that was never saved falls back to the default. A scale of 0 keeps the cell size.
            object value;
            // Each cast needs the stored box to be exactly that type. PushIntoSettings keeps this
            // by writing an int for the cell size and doubles for the other numbers.
            GridCellSize = (int)(Application.Current.Properties.TryGetValue("gridCellSize", out value) ? value : 20);
            // Set after the cell size. When nonzero, the control's next size pass replaces the
            // restored cell size with ratio × smaller side.
            GridToParentScale = (double)(Application.Current.Properties.TryGetValue("gridToParentScale", out value) ? value : 0.0);
            Rotation = (double) (Application.Current.Properties.TryGetValue("rotation", out value) ? value : 0.0);
            // A missing scale restores as the field's starting value of 1.
            Scale = (double) (Application.Current.Properties.TryGetValue("scale", out value) ? value : 1.0);
            TranslationX = (double) (Application.Current.Properties.TryGetValue("translationX", out value) ? value : 0.0);
            TranslationY = (double) (Application.Current.Properties.TryGetValue("translationY", out value) ? value : 0.0);

            if (Application.Current.Properties.ContainsKey("imagesourcepath"))
                TemplateImagePath = (string)Application.Current.Properties["imagesourcepath"];

            // The in-memory image from this session takes precedence; only without it is the image
            // rebuilt from the saved path.
            if(Application.Current.Properties.ContainsKey("imagesource"))
                TemplateImageSource = (ImageSource)Application.Current.Properties["imagesource"];
            else if (!String.IsNullOrEmpty(TemplateImagePath))
            {
                if (Device.OS == TargetPlatform.Android)
                {
                    // On Android the source is built by the IImageConverter taken from the
                    // container, via RotateImageToPortrate on the path; other platforms load the
                    // file directly.
                    TemplateImageSource = Resolver.Resolve<IImageConverter>().RotateImageToPortrate(TemplateImagePath);
                }
                else
                {
                    TemplateImageSource = ImageSource.FromFile(TemplateImagePath);
                }
            }

            // Restored only when present, since PushIntoSettings never writes this key.
            if(Application.Current.Properties.ContainsKey("temperaturesS"))
                temperatureValuesS = (string[])Application.Current.Properties["temperaturesS"];
        }
    }
}
