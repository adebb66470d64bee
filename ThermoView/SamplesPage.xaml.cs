/*
 * Shows a list of samples from the bound "Sources" property. Tapping a sample either goes straight
 * to temperature acquisition or opens the photo page seeded with that sample's full image. If a
 * stored "imagesourcepath" marks an existing session, the user confirms first. On each appearance
 * the page refreshes its view model and, when showPopups is true, asks once about technical
 * reports, saving the answer under "reportsEnabled". Both popups expect the page's Content to be a
 * PopupLayout.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Thermalfield;
using Robotics.Mobile.Core.Bluetooth.LE;
using Xamarin;
using XLabs.Forms;
using XLabs.Forms.Mvvm;
using System.Threading.Tasks;
using XLabs.Forms.Controls;

namespace ThermoView
{
	public partial class SamplesPage : ContentPage
	{
		/// <summary>
		/// Set to false in the constructor, so the reports prompt in OnAppearing shows only after
		/// something sets it to true.
		/// </summary>
		public bool showPopups { get; set; }
		public SamplesPage ()
		{
			InitializeComponent ();

			var template = new DataTemplate (typeof(SampleItemTemplate));

			var listView = new ListView { RowHeight = 150,

				ItemTemplate = template
			};

			// The list fills only once the BindingContext exposes a "Sources" collection.
			listView.SetBinding (ItemsView<Cell>.ItemsSourceProperty, new Binding ("Sources"));

			MainContents.Content = listView;

			listView.ItemTapped += ListView_ItemTapped;


			NavigationPage.SetHasNavigationBar (this, false);
			showPopups = false;
		}

		private void ShowPopup(Sample button)
		{
			// A stored image path means a session exists that a new photo would delete, so the
			// user confirms first; otherwise the page navigates at once.
			if (Xamarin.Forms.Application.Current.Properties.ContainsKey ("imagesourcepath")) {

				var popupLayout = Content as PopupLayout;
				var popup = new ConfirmPopup ("Please note that if you select a new photo your previous session will be deleted. Do you want to continue?");
				popup.OnCloseClicked += () => {
					popupLayout.DismissPopup();
				};
				popup.OnOkClicked += () => {
					popupLayout.DismissPopup();
					// The factory's callback sets the view model's ImageSource to the tapped
					// sample's FullImg before the page is pushed.
					Navigation.PushAsync((ContentPage)ViewFactory.CreatePage<TakePhotoViewModel, TakePhotoPage> (
						(m, v) => {
							m.ImageSource = button.FullImg;
						}
					));
				};
				// The popup takes 80% of the page width, e.g. a 400-wide page gives a 320-wide
				// popup.
				popup.WidthRequest = Width * 0.8;
				popupLayout.ShowPopup(popup);

			} else {
				Navigation.PushAsync((ContentPage)ViewFactory.CreatePage<TakePhotoViewModel, TakePhotoPage> (
					(m, v) => {
						m.ImageSource = button.FullImg;
					}
				));
			}
		}


		private async void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			var sample = (Sample)e.Item;
		
			// Continuation samples skip photo selection entirely.
			if (sample.Continuation) {
				await Navigation.PushAsync ((ContentPage)ViewFactory.CreatePage<AquireTemperatureViewModel, AquireTemperaturesPage> ());
			} else {
				ShowPopup (sample);
			}
		}
			
		void OnShowSettings(object sender, EventArgs e)
		{
			Navigation.PushModalAsync (new Settings ());
		}

		protected async override void OnAppearing ()
		{
			base.OnAppearing ();

			// Runs on every appearance, so the list is refreshed after returning from the pages
			// pushed here.
			if (BindingContext != null) {
				((SamplesPageViewModel)BindingContext).Invalidate ();
			}

			// Yield lets OnAppearing return to its caller before the popup code runs.
			await System.Threading.Tasks.Task.Yield ();
			if (showPopups) {
				ShowPopup ();
			}
		}

		private void ShowPopup() {
			// A missing key or a null value counts as disabled, so collection stays off until the
			// user opts in.
			var enabled = false;
			if (Xamarin.Forms.Application.Current.Properties.ContainsKey ("reportsEnabled")) {
				enabled = (bool)(Xamarin.Forms.Application.Current.Properties ["reportsEnabled"] ?? false);
			}
			if (!enabled) {
				Insights.DisableCollection = true;
			}


			// The prompt appears only while no answer is stored; either button stores a bool, so
			// it is not shown again after a saved answer.
			if(!Xamarin.Forms.Application.Current.Properties.ContainsKey("reportsEnabled")) {
				var popupLayout = Content as PopupLayout;
				var popup = new ConfirmPopup ("Would you like to send anonymous technical reports to Brightfield Instruments Co.? This will help us to improve quality of software.");
				popup.OnCloseClicked += () => {
					Insights.DisableCollection = true;
					Xamarin.Forms.Application.Current.Properties ["reportsEnabled"] = false;
					// The save is not waited for: it resumes on this UI thread.
					Xamarin.Forms.Application.Current.SavePropertiesAsync();
					popupLayout.DismissPopup();
				};
				popup.OnOkClicked += () => {
					Insights.DisableCollection = false;
					Xamarin.Forms.Application.Current.Properties ["reportsEnabled"] = true;
					Xamarin.Forms.Application.Current.SavePropertiesAsync();
					popupLayout.DismissPopup();
				};
				popup.WidthRequest = Width * 0.8;
				// Moves the popup up by 30% of the page height, e.g. 600 gives -180.
				popup.TranslationY = -Height * 0.3;
				popupLayout.ShowPopup(popup);
			}
		}

	}

}
