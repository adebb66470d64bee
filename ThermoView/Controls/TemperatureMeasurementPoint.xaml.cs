/*
 * An Image that draws one measurement point and picks its bitmap from embedded resources. Three
 * bindable properties drive it through change callbacks. IsAnimationEnabled copies its value into
 * animationEnabled, and IsTemperatureActive reads that field to start or stop a repeating pulse.
 */
using System;
using Xamarin.Forms;

namespace ThermoView.Controls
{
  public class TemperatureMeasurementPoint : Image
  {
    public TemperatureMeasurementPoint()
    {
      // Set some default behavior
      HeightRequest=25;
      WidthRequest=35;
      HeightRequest = 15;
      WidthRequest = 15;  
      BackgroundColor = Color.Transparent;
      // The callbacks fire only when a value changes away from its default of false, so a point
      // whose properties never change keeps this bitmap.
      Source = ImageSource.FromResource("ThermoView.Resources.drawable.point_set.png");
    }
    // Declare bindable property IsTemperatureActive.
    public static readonly BindableProperty IsTemperatureActiveProperty =
      BindableProperty.Create(
          "IsTemperatureActive",
          typeof(Boolean),
          typeof(TemperatureMeasurementPoint),
          false,
          propertyChanged: isActiveTemperaureChanged);

    // Declare bindable property IsEnabled.
    public static readonly BindableProperty IsEnabledProperty =
      BindableProperty.Create(
          "IsEnabled",
          typeof(Boolean),
          typeof(TemperatureMeasurementPoint),
          false,
          propertyChanged: isEnabledChanged);
    
    public static readonly BindableProperty IsAnimationEnabledProperty =
      BindableProperty.Create(
          "IsAnimationEnabled",
          typeof(Boolean),
          typeof(TemperatureMeasurementPoint),
          false,
          propertyChanged: isAnimationEnabledChanged);         
    
    // Animate the Point when measurement is finished.
    public void AnimateMe()
    {
      bool growing = false;
      // On the first pass growing is false, so Scale runs from 1.3 down to 1.0. The finished
      // callback then flips growing, and the next pass runs from 1.0 up to 1.3. repeat keeps this
      // going until AbortAnimation is called with the same name.
      this.Animate(
        "measurementPointAnim",
        new Animation(val => {
          if (growing)
            Scale = val * 0.3 + 1;
          else
            Scale = 1.3 - val * 0.3;
        }),
        finished: (val, b) => { growing = !growing; },
        repeat: () => true);
    }

    #region Private Fields
    private bool animationEnabled;
    #endregion

    #region private methods for change events
    private static void isAnimationEnabledChanged(BindableObject bindable, object oldValue, object newValue)
    {
      var point = (TemperatureMeasurementPoint)bindable;

      // IsAnimationEnabled must become true before IsTemperatureActive turns true, or no pulse
      // starts.
      point.animationEnabled = (bool)newValue;
    }

    private static void isEnabledChanged(BindableObject bindable, object oldValue, object newValue)
    {
      var point = (TemperatureMeasurementPoint)bindable;
      if ((bool)newValue == false)
      {
        point.Source = ImageSource.FromResource("ThermoView.Resources.drawable.point_active.png");
      }
      else
      {
        point.Source = ImageSource.FromResource("ThermoView.Resources.drawable.point_empty.png");
      }
    }

    private static void isActiveTemperaureChanged(BindableObject bindable, object oldValue, object newValue)
    {
      var point = (TemperatureMeasurementPoint)bindable;
      if ((bool)newValue == true)
      {
        point.Source = ImageSource.FromResource("ThermoView.Resources.drawable.point_active.png");
        if (point.animationEnabled)
        {
          point.AnimateMe();
        }
      }
      else
      {
        if (point.animationEnabled)
        {
          // The abort uses the same animation name, and Scale is reset afterwards so the point
          // does not stay at whatever size the pulse had reached.
          point.AbortAnimation("measurementPointAnim");
          point.Scale = 1;
        }
      }
    }
    #endregion
  }
}
