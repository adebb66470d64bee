/*
 * Lets the user pick a photo for analysis, then moves on to one SetupGridOverPhotoPage built in
 * the constructor and reused by each forward path. A stored "imagesourcepath", checked once at
 * construction, decides whether the resume button reloads that photo or explains that this is a
 * first session. Going forward while a session exists asks for confirmation, because a new photo
 * would delete it. Resuming broadcasts the stored photo through the Mediator as PhotoWasChosen
 * before pushing the grid page. Popups expect Content to be a PopupLayout.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin;

using XLabs.Forms;
using XLabs.Forms.Mvvm;
using XLabs.Platform.Services.Media;
using XLabs.Ioc;
using XLabs.Forms.Controls;


namespace ThermoView
{
	public partial class TakePhotoPage : ContentPage
	{


		/// <summary>
		/// Both ShowPopup and ResumeSessionButton_Clicked push this same instance.
		/// </summary>
		readonly ContentPage GridOverPhotoPage;



		public TakePhotoPage ()
		{
			InitializeComponent ();

			this.Title = "Select photo for analysis";

			NavigationPage.SetHasBackButton (this, false);

			GridOverPhotoPage = (ContentPage)ViewFactory.CreatePage<SetupGridOverPhotoViewModel, SetupGridOverPhotoPage>(null);


			// Checked only here, so a session saved or removed later does not swap the handler.
			if (Xamarin.Forms.Application.Current.Properties.ContainsKey ("imagesourcepath")) {
				this.ResumeSessionButton.OnButtonClicked += ResumeSessionButton_Clicked;
			} else {
				this.ResumeSessionButton.OnButtonClicked += warningSession;
			}

			var viewBorder = new Image {
				Source = Xamarin.Forms.ImageSource.FromResource("ThermoView.Resources.drawable.frame.png")
			};

			AbsoluteLayout.SetLayoutFlags(viewBorder, AbsoluteLayoutFlags.All);
			// Proportional bounds center the frame at 70% of the area's size, e.g. 400×600 gives a
			// 280×420 frame.
			AbsoluteLayout.SetLayoutBounds(viewBorder, new Rectangle(0.5, 0.5, 0.7f, 0.7f));
			this.imgFrame.Children.Add(viewBorder);


			this.bottomPanel.OnForwardClicked += () => {
				ShowPopup ();
			};

			this.bottomPanel.OnHelpClicked += () => {

				HelpClicked();
			};

			this.bottomPanel.OnBackClicked += () => {
				Navigation.PopAsync ();
			};

			// Forward is enabled only while the view model's NavigationEnabled is true.
			this.bottomPanel.SetBinding (BottomPanel.ForwardEnabledProperty, "NavigationEnabled");

			ResumeSessionButton.Image = Xamarin.Forms.ImageSource.FromResource ("ThermoView.Resources.drawable.reload_button.png");
			TakePhotoButton.Image = Xamarin.Forms.ImageSource.FromResource ("ThermoView.Resources.drawable.photo_button.png");
			SelectPhotoButton.Image = Xamarin.Forms.ImageSource.FromResource ("ThermoView.Resources.drawable.gallery_button.png");

			Insights.Track ("TakePhotoPageInit");
		}
			


		private void warningSession() {
			var popupLayout = Content as PopupLayout;

			// Pressing the button again while a popup is open closes it instead of stacking a
			// second one.
			if (popupLayout.IsPopupActive) {
				popupLayout.DismissPopup ();
			} else {

				var popup = new HelpPopup("This is your first monitoring session. Please take photo of the body area or select one from gallery.");
				popup.OnCloseClicked += () => popupLayout.DismissPopup ();
				popup.WidthRequest = Width * 0.8;
				popup.TranslationY = -Height * 0.3;
				popupLayout.ShowPopup (popup);
			}
		}

		private void ShowPopup() {

			if (Xamarin.Forms.Application.Current.Properties.ContainsKey ("imagesourcepath")) {

				var popupLayout = Content as PopupLayout;


				var popup = new ConfirmPopup ("Please note that if you select a new photo your previous session will be deleted. Do you want to continue?");
				popup.OnCloseClicked += () => popupLayout.DismissPopup ();
				popup.OnOkClicked += () => {
					// The popup is dismissed before navigating, so it is not left open over this
					// page.
					popupLayout.DismissPopup ();
					Navigation.PushAsync (GridOverPhotoPage);
				};
				popup.WidthRequest = Width * 0.8;
				popup.TranslationY = -Height * 0.3;
				popupLayout.ShowPopup (popup);

			} else {
				Navigation.PushAsync (GridOverPhotoPage);
			}
		}




		private async void ResumeSessionButton_Clicked() {

			// Listeners receive both the stored path and an ImageSource loaded from that file.
			Mediator.Instance.NotifyColleagues (ViewModelMessages.PhotoWasChosen,
				new Tuple<string, ImageSource> ((string)Xamarin.Forms.Application.Current.Properties ["imagesourcepath"],
					ImageSource.FromFile ((string)Xamarin.Forms.Application.Current.Properties ["imagesourcepath"])));

			await Navigation.PushAsync (GridOverPhotoPage);
		}

		private void HelpClicked() {

			var popupLayout = Content as PopupLayout;

			// This works as a toggle: a second tap on help closes the open popup.
			if (popupLayout.IsPopupActive) {
				popupLayout.DismissPopup ();
			} else {
				var popup = new HelpPopup ("Please take photo of a body area you are interested in. Make sure that the zone is in the centre of the photo. You can also use a photo from your device.");
				popup.OnCloseClicked += () => popupLayout.DismissPopup ();
				popup.WidthRequest = Width * 0.8;
				popup.TranslationY = -Height * 0.3;
				popupLayout.ShowPopup (popup);
			}
		}
	}

}
