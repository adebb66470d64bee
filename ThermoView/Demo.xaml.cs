using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace ThermoView
{
    /// <summary>
    /// Four demo samples of a DemoViewModel; each tile shows the sample's first picture, and a tap
    /// shows its next one (plain, "_p", "_t", then plain again).
    /// </summary>
    public partial class Demo : ContentPage
    {
        public Demo()
        {
            InitializeComponent();
            ShowNextPictureOnTap(sample00, m => m.Sample00);
            ShowNextPictureOnTap(sample01, m => m.Sample01);
            ShowNextPictureOnTap(sample10, m => m.Sample10);
            ShowNextPictureOnTap(sample11, m => m.Sample11);
        }

        private void ShowNextPictureOnTap(StaticImageButton button, Func<DemoViewModel, List<string>> pictures)
        {
            var shown = 0;
            button.Tapped += (sender, e) =>
            {
                var sources = pictures((DemoViewModel)BindingContext);
                shown = (shown + 1) % sources.Count;
                button.SourcesForImage = sources[shown];
            };
        }
    }
}
