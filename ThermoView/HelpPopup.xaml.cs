using Xamarin.Forms;
using XLabs.Ioc;

namespace ThermoView
{
    /// <summary>
    /// A framed message with a CLOSE label button, shown through a page's PopupLayout.
    /// </summary>
    public partial class HelpPopup : ContentView
    {
        public HelpPopup(string message)
        {
            InitializeComponent();
            Message.Text = message;
            // Reacts on Down like SmilePopup: the sound plays, then the optional handler runs.
            Close.Down += (sender, e) =>
            {
                Resolver.Resolve<IShare>().PlayNotification();
                if (OnCloseClicked != null)
                    OnCloseClicked();
            };
        }

        public delegate void CloseClick();
        public CloseClick OnCloseClicked { get; set; }
    }
}
