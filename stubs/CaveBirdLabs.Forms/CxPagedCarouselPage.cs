// Stand-in for CaveBirdLabs.Forms (not served by any package registry here): a CarouselPage with a
// pager (the dots under the pages). The pager's look is held for a renderer to draw.
using Xamarin.Forms;

namespace CaveBirdLabs.Forms
{
    public class CxPagedCarouselPage : CarouselPage
    {
        public Thickness PagerPadding { get; set; }

        public Color SelectedPagerItemColor { get; set; }

        public Color PagerItemColor { get; set; }

        public bool IsPagerVisible { get; set; }
    }
}
