/*
 * Popup with three embedded smile images and a styled OK control in a centered frame; pressing OK
 * plays a notification through the resolved IShare, then calls OnOkClicked.
 */
using Xamarin.Forms;
using XLabs.Ioc;

namespace ThermoView
{
    public partial class SmilePopup : ContentView
	{
		public SmilePopup()
		{
			// Must run first: it creates MainGrid, the images, OK and frame from the XAML that the
			// following lines style.
			InitializeComponent();

            MainGrid.Padding = new Thickness(5, 5);
            green.Source=ImageSource.FromResource("ThermoView.Resources.drawable.Smile_g.png");
			red.Source=ImageSource.FromResource("ThermoView.Resources.drawable.Smile_r.png");
            yellow.Source = ImageSource.FromResource("ThermoView.Resources.drawable.Smile_y.png");
            OK.TextColor = Color.FromHex("0fb9bc");
            OK.HorizontalOptions = LayoutOptions.EndAndExpand;
            OK.FontAttributes = FontAttributes.Bold;
            OK.Scale = 1.5;
			frame.OutlineColor=Color.FromHex("#a3a3a3");
            frame.HorizontalOptions = LayoutOptions.Center;
            frame.VerticalOptions = LayoutOptions.CenterAndExpand;
			OK.Down+= (sender, e) =>
            {
                Resolver.Resolve<IShare>().PlayNotification();
                // The callback is optional, and it runs only after the notification.
                if (OnOkClicked != null)
                    OnOkClicked();
                return;
            };
		}

		public delegate void OkClick();
        /// <summary>
        /// A single settable delegate, so assigning it replaces any earlier handler.
        /// </summary>
        public OkClick OnOkClicked { get; set; }

	}
}
