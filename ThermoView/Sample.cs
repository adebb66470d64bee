/*
 * Holds one sample's title and images, with Continuation set to false on creation.
 */
using Xamarin.Forms;

namespace ThermoView
{
  public class Sample
  {
    public Sample ()
    {
      Continuation = false;
    }

    public string Title { get; set; }
    public ImageSource Background { get; set; }
    public ImageSource FullImg { get; set; }
    public bool Continuation { get; set; }
  }
}
