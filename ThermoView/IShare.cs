/*
 * Declares sharing of status text, links and images, given as string data or an ImageSource, plus
 * playing a notification.
 */
using XLabs.Ioc;
using Xamarin.Forms;

namespace ThermoView
{
    public interface IShare
    {
        void ShareStatus(string status);
        void ShareLink(string title, string status, string link);
        void ShareImage(string title,string status, string data);
        void ShareImage(string title,string status,ImageSource data);
        void PlayNotification();
    }
}
