using Xamarin.Forms;

namespace XLabs.Forms.Controls
{
  /// <summary>
  /// Extended tabbed page.
  /// </summary>
  public class SuperExtendedTabbedPage: ExtendedTabbedPage
  {
    /// <summary>
    /// Adds nothing to ExtendedTabbedPage, which makes it a separate type that can be targeted on
    /// its own.
    /// </summary>
    public SuperExtendedTabbedPage() : base(){}
  }
}
