using System;
using System.Collections.Generic;
using System.Linq;
using MR.Gestures;
using Thermalfield;
using Robotics.Mobile.Core.Bluetooth.LE;
using Xamarin.Forms;
using Label = Xamarin.Forms.Label;
using XLabs.Ioc;
using XLabs.Platform.Services;
using XLabs.Platform.Device;
using XLabs.Forms.Controls;
using Xamarin;
using XLabs.Forms.Mvvm;

namespace ThermoView
{
    public partial class ThermogramPage : ContentPage
    {
        public static readonly BindableProperty RenderHistoryProperty = BindableProperty.Create("RenderHistory", typeof(bool), typeof(ThermogramPage), false, BindingMode.TwoWay, propertyChanged: HandleRenderHistoryPropertyChanged);
        private bool renderHistory;
        private readonly Xamarin.Forms.Image thermogramm;
        private readonly GridOverImageRelativeLayoutReadOnlyViewModel viewModel;
        private bool lablesVisible = true;
        public ThermogramPage()
        {
            InitializeComponent();   
            NavigationPage.SetHasNavigationBar(this, false);
            viewModel = new GridOverImageRelativeLayoutReadOnlyViewModel();
            viewModel.RestoreFromSettings();
            viewModel.PropagateTempValues();
            UnderlyingImage.BindingContext = viewModel;
            thermogramm = new Xamarin.Forms.Image();
            thermogramm.SetBinding(Xamarin.Forms.Image.SourceProperty,"ImageSource");
            this.SetBinding(RenderHistoryProperty, "RenderHistory");

            bottomPanel.OnBackClicked += OnBackClicked;
            SmileImg.Down += ShowSmileMessage;
            bottomPanel.OnTClicked += delegate
            {
                lablesVisible = !lablesVisible;
                Mediator.Instance.NotifyColleagues(ViewModelMessages.ShowTempLabels, lablesVisible);
                Insights.Track("ThermogramPageInit");
            };

            bottomPanel.OnShareClicked += async delegate
            {
               Insights.Track("ShareEventInit");          
                if (Device.OS == TargetPlatform.Android)
                {
                    ImageSource snapshot = Resolver.Resolve<IImageConverter>().TakeViewSnap(MainGrid);
                    string snapFilePath = await Resolver.Resolve<IImageConverter>().OverlayTwoImages(snapshot, snapshot);                   
                    Resolver.Resolve<IShare>().ShareImage("SMAT Thermometer", "Your results", snapFilePath);
                }
                else
                {
                    ImageSource snapshot = Resolver.Resolve<IImageConverter>().TakeViewSnap(MainGrid);
                    Resolver.Resolve<IShare>().ShareImage("SMAT Thermometer", "Your results", snapshot);
                }
            };
      
            bottomPanel.OnPhoneClicked += delegate
            {
                   ShowVideoMessage();
            };
            DynamicInfo.Text.Text = "Run several sessions to get monitoring result";
            DynamicInfo.Text.SetBinding(Label.TextProperty, "DynamicInfo");
            DynamicInfo.buttonSample.SetBinding(BackgroundColorProperty, "DynamicFontColor");
            ThermoInfo.Opacity = 0.8d;
            DynamicInfo.OnStripeClicked += async delegate {
                Application.Current.Properties.Remove("temperatures");
                Application.Current.Properties.Remove("temperaturesS");
               await  Navigation.PushAsync((ContentPage)ViewFactory.CreatePage<AquireTemperatureViewModel, AquireTemperaturesPage>());
            }; 

            ControlLayout.Children.Add(thermogramm,
                                       Constraint.RelativeToView(UnderlyingImage, (parent, sibling) =>
                                                                                  (sibling as GridOverImageRelativeLayoutControl).LeftTopGridPointX),
                                       Constraint.RelativeToView(UnderlyingImage, (parent, sibling) =>
                                                                                  (sibling as GridOverImageRelativeLayoutControl).LeftTopGridPointY),
                                       Constraint.RelativeToView(UnderlyingImage, (parent, sibling) =>
                                                                                  (sibling as GridOverImageRelativeLayoutControl).GridWidth),
                                       Constraint.RelativeToView(UnderlyingImage, (parent, sibling) =>
                                                                                  (sibling as GridOverImageRelativeLayoutControl).GridHeight));
            
            bottomPanel.OnHelpClicked += OnHelpClicked;
            ResultsLayout.MeasureInvalidated += OnResultsLayout;
        }

        private void OnResultsLayout(object sender, EventArgs e)
        {
            if (renderHistory)
            {
                if (ResultsLayout.Orientation == StackOrientation.Vertical)
                {
                    ControlLayout.HeightRequest = (ResultsLayout.Height)/3*2;
                    ControlLayout.WidthRequest = ResultsLayout.Width;
                }

                if (ResultsLayout.Orientation == StackOrientation.Horizontal)
                {                         
                    ControlLayout.WidthRequest = (ResultsLayout.Width) / 2;
                    ControlLayout.HeightRequest = (ResultsLayout.Height);
                    return;
                }
            }
            else
            {
                ControlLayout.HeightRequest = (ResultsLayout.Height);
                ControlLayout.WidthRequest = ResultsLayout.Width;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            if (width > height && ResultsLayout.Orientation == StackOrientation.Vertical)
            {
                ResultsLayout.Orientation = StackOrientation.Horizontal;
            }
            if (width < height && ResultsLayout.Orientation == StackOrientation.Horizontal)
            {
                ResultsLayout.Orientation = StackOrientation.Vertical;
            }
            base.OnSizeAllocated(width, height);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
        //Simple popup
        private void ShowSmileMessage(object sender, DownUpEventArgs e)
        {
            var popupLayout= Content as PopupLayout;
        
            if (popupLayout.IsPopupActive)
            {
                popupLayout.DismissPopup();
            }
            else
            {
                var popup = new SmilePopup();
                popup.OnOkClicked += () =>
                    {
                        popupLayout.DismissPopup();
                    };
                popup.WidthRequest = Width*0.8;
                popup.TranslationY = -Height/4;
                popupLayout.ShowPopup(popup);
            }
        }

        //Video popup
        private void ShowVideoMessage()
        {
            var popupLayout = Content as PopupLayout;
            if (popupLayout.IsPopupActive)
            {
                popupLayout.DismissPopup();
            }
            else
            {
                var popup = new HelpPopup("Videomedicine support from certified US doctors is available only in full version. Please refer http://www.product-info.example");
                popup.OnCloseClicked += () => popupLayout.DismissPopup();

                popup.WidthRequest = Width*0.8;
                popup.TranslationY = -Height/4;
                //Video clicked
                popup.GestureRecognizers.Add(new TapGestureRecognizer{Command = new Command(() => Device.OpenUri(new Uri("http://www.product-info.example")))});
                popupLayout.ShowPopup(popup);
            }
        }

        private void OnBackClicked()
        {
            Application.Current.Properties.Remove("temperatures");
            Application.Current.Properties.Remove("temperaturesS");
            Navigation.PopToRootAsync();
        }

        private void OnHelpClicked()
        {
            var popupLayout = Content as PopupLayout;
            if (popupLayout.IsPopupActive)
            {
                popupLayout.DismissPopup();
            }
            else
            {              
                var popup = new HelpPopup("Here your can see analysis of your data where red color correspond to the zone with temperature higher than average more than 0.6 degrees, which may mean inflammation. For interpretation please refer to User's manual or call telemedicine company (function available only for SMA(R)T Thermometer users) - they will recieve your image automatically. You can also share the results of the analysis.");
                popup.OnCloseClicked += () => popupLayout.DismissPopup();               
                popup.WidthRequest = Width*0.8;
                popup.TranslationY = -Height/3;
                popupLayout.ShowPopup(popup);
            }
        }

        private static void HandleRenderHistoryPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (ThermogramPage)bindable;
            control.renderHistory = (bool)newValue;
        }

    } 
}
