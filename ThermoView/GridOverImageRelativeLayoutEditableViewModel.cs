using System;
using System.Windows.Input;
using Xamarin.Forms;
using MR.Gestures;

namespace ThermoView
{
  /// <summary>
  /// ViewModel for changeing the object layout. In addition, it implements
  /// the take/change image, and the save masterdata function.
  /// </summary>
  public class GridOverImageRelativeLayoutEditableViewModel : GridOverImageRelativeLayoutReadOnlyViewModel
  {
    public GridOverImageRelativeLayoutEditableViewModel()
    {
      // The gesture handlers change the shared Translation, Scale and Rotation of the grid.
      PinchingCommand = new Command<PinchEventArgs> (OnPinching);
      PanningCommand = new Command<PanEventArgs> (OnPanning);
      RotatingCommand = new Command<RotateEventArgs> (OnRotating);

      // The message payload must be a Tuple of image path and image source; any other type fails
      // the cast.
      Mediator.Instance.Register (
        (o) =>
        {
          Tuple<String, ImageSource> tuple = (Tuple<String, ImageSource>)o;
          TemplateImageSource = tuple.Item2;
          TemplateImagePath = tuple.Item1;

        }, ViewModelMessages.PhotoWasChosen);


      // Just to show images where we measure the temperature
      Image00Active = true;
      Image01Active = true;
      Image02Active = true;
      Image10Active = true;
      Image11Active = true;
      Image12Active = true;
      Image20Active = true;
      Image21Active = true;
      Image22Active = true;
    }



    public override bool AnimationEnabled
    {
      get { return false; }
    }

    #region Manipulation

    public ICommand PinchingCommand { get; protected set; }

    public ICommand PanningCommand { get; protected set; }

    public ICommand RotatingCommand { get; protected set; }

    // Action that sets translation if screen is moved with one finger.
    // If the user is running this on Windows Phone, the translation parameter will be multiplied with the scale.
    public void OnPanning(PanEventArgs e)
    {
      // On Windows Phone the pan delta is multiplied by the current scale; other platforms use it
      // unchanged.
      if (Device.OS == TargetPlatform.WinPhone)
      {
        TranslationX = TranslationX + e.DeltaDistance.X * Scale;
        TranslationY = TranslationY + e.DeltaDistance.Y * Scale;
      }
      else
      {
        TranslationX = TranslationX + e.DeltaDistance.X;
        TranslationY = TranslationY + e.DeltaDistance.Y;
      }
    }

    // Action that sets the scale when screen is pinched.
    public void OnPinching(PinchEventArgs e)
    {
      // Pinch steps outside 0.8–1.2 are dropped as jumps. The result is clamped to 0.1–5, so, for
      // example, at scale 4.5 a step of 1.15 gives 5 rather than 5.175.
      if (e.DeltaScale > 0.8 && e.DeltaScale < 1.2)
      {
        double targetScale = Scale * e.DeltaScale;
        Scale = Math.Min (5, Math.Max (0.1, targetScale));
      }
    }

    // Action that sets the rotation of the screen when screen is rotated.
    public void OnRotating(RotateEventArgs e)
    {
      // Rotation steps of 5 degrees or more are dropped as jumps. Rotation is otherwise unbounded.
      if (e.DeltaAngle < 5 && e.DeltaAngle > -5)
      {
        Rotation += e.DeltaAngle;
      }
    }
    #endregion
  }
}
