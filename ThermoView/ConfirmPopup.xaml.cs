/*
 * Shows a message with OK and CANCEL buttons. Pressing either one resolves IShare through the
 * XLabs resolver, plays its notification sound, then calls the matching handler if one is set.
 * Handlers are read at press time, so they may be assigned after construction. A null handler
 * leaves only the sound.
 */
using Xamarin.Forms;
using XLabs.Ioc;

namespace ThermoView
{
    /// <summary>
    /// A framed question with OK and CANCEL label buttons, shown through a page's PopupLayout.
    /// </summary>
    public partial class ConfirmPopup : ContentView
    {
        public ConfirmPopup(string message)
        {
            InitializeComponent();
            Message.Text = message;
            OK.Down += (sender, e) =>
            {
                Resolver.Resolve<IShare>().PlayNotification();
                if (OnOkClicked != null)
                    OnOkClicked();
            };
            Close.Down += (sender, e) =>
            {
                Resolver.Resolve<IShare>().PlayNotification();
                if (OnCloseClicked != null)
                    OnCloseClicked();
            };
        }

        public delegate void OkClick();
        public OkClick OnOkClicked { get; set; }

        public delegate void CloseClick();
        public CloseClick OnCloseClicked { get; set; }
    }
}
