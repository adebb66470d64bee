/*
 * Hosts the step where the user sizes a grid of marker points over the chosen photo. When the
 * binding context arrives, the page stores the view model, builds an editable grid overlay bound
 * to the view model's grid sub-model, clears the stored SessionResult history and connects the
 * slider to the view model. Size changes pass the overlay's measured size back to the view model,
 * where the slider handler uses it. Grid settings are saved before moving forward and again
 * whenever the page disappears.
 */
using System.Linq;
using SQLite;
using Xamarin;
using Xamarin.Forms;
using XLabs.Forms.Controls;
using XLabs.Forms.Mvvm;
using XLabs.Ioc;

namespace ThermoView
{
    public partial class SetupGridOverPhotoPage : ContentPage
	{
	    private View gridOverlay;

        private SetupGridOverPhotoViewModel viewModel;

	    public SetupGridOverPhotoPage()
		{
			InitializeComponent();
            // Navigation is handled by the bottom panel's back, forward and help buttons instead
            // of the navigation bar.
            NavigationPage.SetHasNavigationBar(this, false);
	        bottomPanel.OnForwardClicked += () =>
	        {
                ForwardClicked();
	        };

	        bottomPanel.OnHelpClicked += () =>
	        {
                HelpClicked();
	        };

	        bottomPanel.OnBackClicked += () => { Navigation.PopAsync(); };

	        bottomPanel.BackgroundColor = Color.White;
            // The forward button is enabled from the start, because the grid already has a usable
            // default.
            bottomPanel.SetForwardStatus(true);
            Insights.Track("SetupGridPageInit");
	    }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Before the first binding context arrives, viewModel is still null, so there are no
            // labels to clear.
            if (viewModel != null)
            {
                viewModel.GridOverImageRelativeLayoutViewModel.CleanLabels();
            }

        }
        void ForwardClicked()
        {
            // The settings are saved before the push, so the next page sees the current grid.
            this.viewModel.GridOverImageRelativeLayoutViewModel.PushIntoSettings();
            this.Navigation.PushAsync((Page)ViewFactory.CreatePage<AquireTemperatureViewModel, 
                AquireTemperaturesPage>());
        }

        /// <summary>
        /// Creates the SessionResult table if it has no columns yet; otherwise it deletes every
        /// row. The connection is closed when it is done.
        /// </summary>
        void CleanHistory()
        {
            var conn = Resolver.Resolve<ThermogramViewModel.ISQLite>().GetConnection();
            var table = conn.Table<SessionResult>();

            var tableInfo = conn.GetTableInfo(typeof (SessionResult).Name);
            if (!tableInfo.Any())
            {
                conn.CreateTable<SessionResult>();
            }
            else
            {
                table.Delete(i => true);

            }
            conn.Close();
        }


        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The view model must be assigned before the overlay and slider are wired, because
            // both steps read from it.
            this.viewModel = (SetupGridOverPhotoViewModel) this.BindingContext;

            this.gridOverlay = new GridOverImageRelativeLayoutEditableControl()
            {
                BindingContext = viewModel.GridOverImageRelativeLayoutViewModel
            };

            // This runs on every binding context change, so stored results are cleared each time
            // this page is given a new view model.
            CleanHistory();

            // With a maximum of 25, the slider bounds the cell size that SliderValueChanged
            // computes.
            slider.Maximum = 25;
            this.slider.ValueChanged += viewModel.SliderValueChanged;
            this.GridPlace.Children.Add(gridOverlay);
        }


        protected override void OnSizeAllocated(double width, double height)
        {
            // The overlay's height request is set before base layout runs, so it is laid out at
            // 80% of the page height.
            this.gridOverlay.HeightRequest = height*0.8;

            base.OnSizeAllocated(width, height);
            // These are read after base layout so they reflect the overlay's allocated size, which
            // the slider formula uses.
            viewModel.Height = (int)this.gridOverlay.Height;
            viewModel.Width = (int)this.gridOverlay.Width;

        }

        protected override void OnDisappearing()
        {
            this.viewModel.GridOverImageRelativeLayoutViewModel.PushIntoSettings();
            base.OnDisappearing();
        }

        void HelpClicked()
        {
            // Pressing help toggles the popup: a second press, or its close button, dismisses it.
            var popupLayout = this.Content as PopupLayout;
            if (popupLayout.IsPopupActive)
            {
                popupLayout.DismissPopup();
            }
            else
            {
                var help =
                    new HelpPopup(
                        "Please use slider to select appropriate grid of points-markers size."+
                        " If you unhappy with the photo you've taken you may pinch, zoom and rotate"+
                        " it to place the grid over the zone of interest. We will automatically save your settings.");

                help.OnCloseClicked += () =>
                {
                    popupLayout.DismissPopup();
                };
                help.WidthRequest = Width*0.8;
                // The popup is shifted up by a quarter of the page height.
                help.TranslationY = -Height/4;

                popupLayout.ShowPopup(help);
            }
        }
    }
}
