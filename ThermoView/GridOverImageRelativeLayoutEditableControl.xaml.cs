/*
 * A gesture-enabled content view that loads its XAML-defined touch image from an embedded
 * resource, lifts it above the other children of ControlLayout, and pulses it from construction
 * onward.
 */
using Xamarin.Forms;

namespace ThermoView
{
  public partial class GridOverImageRelativeLayoutEditableControl : MR.Gestures.ContentView
  {
    public GridOverImageRelativeLayoutEditableControl()
    {
      InitializeComponent();
      touch.Source = ImageSource.FromResource ("ThermoView.Resources.drawable.touch.png");
      ControlLayout.RaiseChild (touch);
      AnimateMe();
    }

    public void AnimateMe()
    {
      bool growing = false;
      // Each 500 ms pass alternates between shrinking from 1.1 to 1.0 and growing back to 1.1.
      this.Animate (
        "touchAnim",
        new Animation (val => {
          if (growing)
            touch.Scale = val * 0.1 + 1;
          else
            touch.Scale = 1.1 - val * 0.1;
        }),
        length: 500,
        finished: (val, b) =>
        {
          growing = !growing;
        },
        repeat: () => true);
    }
  }
}
