/*
 * Drives a 3x3 grid of temperature points that are filled one after another. Readings arrive as
 * floats through TemperatureWasSelected. PushNextTemperature stores each reading in
 * temperatureValues, writes its label, moves the highlight to the next cell and, on the ninth
 * reading, enables navigation and broadcasts TemperatureAquisitionsCompleted, whose handler here
 * saves ChildrenPositions. The shared pointer counts readings and indexes the next cell. celsius
 * records the unit shown, which TemperatureModeChanged flips by rebuilding labels from the stored
 * floats.
 */
using System;
using Xamarin.Forms;

/* Some naming convention:
 * "image" corresponds to the temperature point on the image
 * gridcoordinates -> this is a List<Size> with the coordinates of all 9 temperature points
 * temperatureValuesS -> chars that get shown on the userinterface
 * temperatureValues -> float values of the temperatures */

namespace ThermoView
{
  public class GridOverImageRelativeLayoutReadOnlyViewModel : GridOverImageRelativeLayoutBaseViewModel
  {
    #region private fields
    protected bool navigationEnabled;

    /// <summary>
    /// Counts the readings taken, from 0 to 9, and is also the index of the cell the next reading
    /// fills. Cells below it hold values, and cells at or above it are empty.
    /// </summary>
    private int pointer;
    /// <summary>
    /// True while the labels show Celsius. The stored floats are never converted; only the text
    /// changes.
    /// </summary>
    private Boolean celsius = true;

    /* If a field is "active", that means the user can measure the temperature at this field.
     * If its not "active", it means that the field already has a temperature on it.
     * Second, only empty fields are marked as "visible"
     */
    protected Boolean[] measurmentActiveItem = new Boolean[9];
    /// <summary>
    /// Both arrays start all false. The property ImageRC uses index R * 3 + C, so Image12 maps to
    /// slot 5.
    /// </summary>
    protected Boolean[] measurmentVisibleItem = new Boolean[9];
    #endregion

    /// <summary>
    /// Mediator keeps every registration and these handlers are never removed here, so each
    /// constructed instance, including subclasses, reacts to every later message.
    /// </summary>
    public GridOverImageRelativeLayoutReadOnlyViewModel()
    {
      // After receiving a new temperature, update the images.
      Mediator.Instance.Register((o) => PushNextTemperature((float)o), ViewModelMessages.TemperatureWasSelected);

      // After receiving that all 9 temperatures are aquired, also save the coordinates
      Mediator.Instance.Register((o) =>
        Application.Current.Properties["gridcoordinates"] = ChildrenPositions,
        ViewModelMessages.TemperatureAquisitionsCompleted);

      // The message carries a bool: true asks for Celsius and false for Fahrenheit.
      Mediator.Instance.Register(convertTemperatures, ViewModelMessages.TemperatureModeChanged);

      // Only the top-left point starts highlighted, matching pointer 0. The editable subclass then
      // sets all nine active after this constructor runs.
      NavigationEnabled = false;
      Image00Active = true;
      Image01Active = false;
      Image02Active = false;
      Image10Active = false;
      Image11Active = false;
      Image12Active = false;
      Image20Active = false;
      Image21Active = false;
      Image22Active = false;


    }



    #region TemperatureActive / Visible Bool-Properties
    /// <summary>
    /// Returns true here; GridOverImageRelativeLayoutEditableViewModel overrides it to return
    /// false.
    /// </summary>
    public virtual bool AnimationEnabled
    {
      get { return true; }
    }

    /// <summary>
    /// Set to true only when the ninth reading arrives, before the completion message is sent.
    /// </summary>
    public bool NavigationEnabled
    {
      get
      {
        return navigationEnabled;
      }
      set
      {
        SetProperty (ref navigationEnabled, value, "NavigationEnabled");
        
      }
    }


    /// <summary>
    /// Determines if an image is active -> that means highlighed.
    /// </summary>    
    /// 
    public Boolean Image00Active
    {
      // SetProperty takes the array element by ref, so this property reads and writes the slot
      // directly. Writing measurmentActiveItem without going through these setters raises no
      // change notice.
      get { return measurmentActiveItem[0]; }
      set
      {
        SetProperty (ref measurmentActiveItem[0], value, "Image00Active");
        
      }
    }

    public Boolean Image01Active
    {
      get { return measurmentActiveItem[1]; }
      set
      {
        SetProperty (ref measurmentActiveItem[1], value, "Image01Active");
        
      }
    }

    public Boolean Image02Active
    {
      get { return measurmentActiveItem[2]; }
      set
      {
        SetProperty (ref measurmentActiveItem[2], value, "Image02Active");
        

      }
    }

    public Boolean Image10Active
    {
      get { return measurmentActiveItem[3]; }
      set
      {

        SetProperty (ref measurmentActiveItem[3], value, "Image10Active");
        
      }
    }

    public Boolean Image11Active
    {
      get { return measurmentActiveItem[4]; }
      set
      {

        SetProperty (ref measurmentActiveItem[4], value, "Image11Active");
        
      }
    }

    public Boolean Image12Active
    {
      get { return measurmentActiveItem[5]; }
      set
      {

        SetProperty (ref measurmentActiveItem[5], value, "Image12Active");
        
      }
    }

    public Boolean Image20Active
    {
      get { return measurmentActiveItem[6]; }
      set
      {

        SetProperty (ref measurmentActiveItem[6], value, "Image20Active");
        
      }
    }

    public Boolean Image21Active
    {
      get { return measurmentActiveItem[7]; }
      set
      {

        SetProperty (ref measurmentActiveItem[7], value, "Image21Active");
        
      }
    }

    public Boolean Image22Active
    {
      get { return measurmentActiveItem[8]; }
      set
      {

        SetProperty (ref measurmentActiveItem[8], value, "Image22Active");
        
      }
    }
    #endregion



    #region TemperatureVisible Bool-Properties
    /// <summary>
    /// Determines if an image is visible -> that means that it show the temperature, or its empty.
    /// </summary>    
    public Boolean Image00Visible
    {
      // Uses the same R * 3 + C mapping into measurmentVisibleItem. Once a reading or
      // PropagateTempValues sets a slot to true, nothing in this class sets it back to false.
      get { return measurmentVisibleItem[0]; }
      set
      {
        SetProperty (ref measurmentVisibleItem[0], value, "Image00Visible");
        
      }
    }

    public Boolean Image01Visible
    {
      get { return measurmentVisibleItem[1]; }
      set
      {

        SetProperty (ref measurmentVisibleItem[1], value, "Image01Visible");
        
      }
    }

    public Boolean Image02Visible
    {
      get { return measurmentVisibleItem[2]; }
      set
      {

        SetProperty (ref measurmentVisibleItem[2], value, "Image02Visible");
        
      }
    }

    public Boolean Image10Visible
    {
      get { return measurmentVisibleItem[3]; }
      set
      {

        SetProperty (ref measurmentVisibleItem[3], value, "Image10Visible");
        
      }
    }

    public Boolean Image11Visible
    {
      get { return measurmentVisibleItem[4]; }
      set
      {

        SetProperty (ref measurmentVisibleItem[4], value, "Image11Visible");
        
      }
    }

    public Boolean Image12Visible
    {
      get { return measurmentVisibleItem[5]; }
      set
      {

        SetProperty (ref measurmentVisibleItem[5], value, "Image12Visible");
        
      }
    }

    public Boolean Image20Visible
    {
      get { return measurmentVisibleItem[6]; }
      set
      {

        SetProperty (ref measurmentVisibleItem[6], value, "Image20Visible");
        
      }
    }

    public Boolean Image21Visible
    {
      get { return measurmentVisibleItem[7]; }
      set
      {

        SetProperty (ref measurmentVisibleItem[7], value, "Image21Visible");
        
      }
    }

    public Boolean Image22Visible
    {
      get { return measurmentVisibleItem[8]; }
      set
      {

        SetProperty (ref measurmentVisibleItem[8], value, "Image22Visible");
        
      }
    }
    #endregion
    
    #region TemperatureValues
    /// <summary>
    /// The text-properties repsonsible to show the temperature on the picture
    /// </summary>    
    public String Temperature00
    {
      // Backed by temperatureValuesS with the same R * 3 + C mapping. The text is already
      // formatted in the current unit to one decimal place.
      get { return temperatureValuesS[0]; }
      set
      {
        SetProperty (ref temperatureValuesS[0], value, "Temperature00");
        
      }
    }

    public String Temperature01
    {
      get { return temperatureValuesS[1]; }
      set
      {
        SetProperty (ref temperatureValuesS[1], value, "Temperature01");
        
      }
    }

    public String Temperature02
    {
      get { return temperatureValuesS[2]; }
      set
      {
        SetProperty (ref temperatureValuesS[2], value, "Temperature02");
        
      }
    }

    public String Temperature10
    {
      get { return temperatureValuesS[3]; }
      set
      {
        SetProperty (ref temperatureValuesS[3], value, "Temperature10");
        
      }
    }

    public String Temperature11
    {
      get { return temperatureValuesS[4]; }
      set
      {
        SetProperty (ref temperatureValuesS[4], value, "Temperature11");
        
      }
    }

    public String Temperature12
    {
      get { return temperatureValuesS[5]; }
      set
      {

        SetProperty (ref temperatureValuesS[5], value, "Temperature12");
        
      }
    }

    public String Temperature20
    {
      get { return temperatureValuesS[6]; }
      set
      {

        SetProperty (ref temperatureValuesS[6], value, "Temperature20");
        
      }
    }

    public String Temperature21
    {
      get { return temperatureValuesS[7]; }
      set
      {

        SetProperty (ref temperatureValuesS[7], value, "Temperature21");
        
      }
    }

    public String Temperature22
    {
      get { return temperatureValuesS[8]; }
      set
      {

        SetProperty (ref temperatureValuesS[8], value, "Temperature22");
        
      }
    }

    public void CleanLabels()
    {
      // A new array replaces the old one before the setters run, so the previous array object
      // keeps its text, including wherever it is still stored under temperaturesS. pointer,
      // celsius and temperatureValues are left unchanged, so a later unit change refills the
      // labels for cells below pointer.
      temperatureValuesS = new String[9];
      Temperature00 = String.Empty;
      Temperature01 = String.Empty;
      Temperature02 = String.Empty;
      Temperature10 = String.Empty;
      Temperature11 = String.Empty;
      Temperature12 = String.Empty;
      Temperature20 = String.Empty;
      Temperature21 = String.Empty;
      Temperature22 = String.Empty;
    }
    #endregion

    /// <summary>
    /// To be triggered by TemperatureModeChanged message.
    /// These convert temperatures of all temperatures in view images accordingly to actual mode.
    /// </summary>    
    private void convertTemperatures(Object obj)
    {
      // The cast throws if a sender passes anything other than a boxed bool.
      bool currentModeCelsius = (bool)obj;

      if (currentModeCelsius) //converting to celsius
      {
        // A repeated request for the unit already shown does nothing.
        if (celsius) //already in celsius - nothing to do
          return; 

        // Labels are rebuilt from the stored Celsius floats rather than converted from the
        // displayed text, so switching back and forth does not accumulate rounding. Cells not yet
        // measured (at or past pointer) stay empty.
        Temperature00 = pointer > 0 ? (temperatureValues[0]).ToString("F1") : String.Empty;
        Temperature01 = pointer > 1 ? (temperatureValues[1]).ToString("F1") : String.Empty;
        Temperature02 = pointer > 2 ? (temperatureValues[2]).ToString("F1") : String.Empty;
        Temperature10 = pointer > 3 ? (temperatureValues[3]).ToString("F1") : String.Empty;
        Temperature11 = pointer > 4 ? (temperatureValues[4]).ToString("F1") : String.Empty;
        Temperature12 = pointer > 5 ? (temperatureValues[5]).ToString("F1") : String.Empty;
        Temperature20 = pointer > 6 ? (temperatureValues[6]).ToString("F1") : String.Empty;
        Temperature21 = pointer > 7 ? (temperatureValues[7]).ToString("F1") : String.Empty;
        Temperature22 = pointer > 8 ? (temperatureValues[8]).ToString("F1") : String.Empty;
        // The flag is updated after the labels, so the early-return check on the next message sees
        // the new unit.
        celsius = true;
      }
      else //converting to fahrenheits
      {
        // Follows the same pattern as the Celsius branch: cells below pointer get text and the
        // rest are emptied.
        if (!celsius) //already in fahrenheits - nothing to do
          return;

        // Example: a stored 21.5 becomes 1.8 * 21.5 + 32 = 70.7. Format F1 uses the current
        // culture, so the decimal separator may be a comma.
        Temperature00 = pointer > 0 ? (ConvertTemp.ConvertCelsiusToFahrenheit(temperatureValues[0])).ToString("F1") : String.Empty;
        Temperature01 = pointer > 1 ? (ConvertTemp.ConvertCelsiusToFahrenheit(temperatureValues[1])).ToString("F1") : String.Empty;
        Temperature02 = pointer > 2 ? (ConvertTemp.ConvertCelsiusToFahrenheit(temperatureValues[2])).ToString("F1") : String.Empty;
        Temperature10 = pointer > 3 ? (ConvertTemp.ConvertCelsiusToFahrenheit(temperatureValues[3])).ToString("F1") : String.Empty;
        Temperature11 = pointer > 4 ? (ConvertTemp.ConvertCelsiusToFahrenheit(temperatureValues[4])).ToString("F1") : String.Empty;
        Temperature12 = pointer > 5 ? (ConvertTemp.ConvertCelsiusToFahrenheit(temperatureValues[5])).ToString("F1") : String.Empty;
        Temperature20 = pointer > 6 ? (ConvertTemp.ConvertCelsiusToFahrenheit(temperatureValues[6])).ToString("F1") : String.Empty;
        Temperature21 = pointer > 7 ? (ConvertTemp.ConvertCelsiusToFahrenheit(temperatureValues[7])).ToString("F1") : String.Empty;
        Temperature22 = pointer > 8 ? (ConvertTemp.ConvertCelsiusToFahrenheit(temperatureValues[8])).ToString("F1") : String.Empty;
        celsius = false;
      }

    }

    /// <summary>
    /// Writes each slot of temperatureValuesS back through its property, then shows all nine points
    /// as measured and none as highlighted. pointer, celsius and temperatureValues are not touched,
    /// so further readings still land at the current pointer, and the labels show whatever text
    /// temperatureValuesS holds regardless of the unit flag.
    /// </summary>
    public void PropagateTempValues()
    {
      Temperature00 = temperatureValuesS[0];
      Temperature01 = temperatureValuesS[1];
      Temperature02 = temperatureValuesS[2];
      Temperature10 = temperatureValuesS[3];
      Temperature11 = temperatureValuesS[4];
      Temperature12 = temperatureValuesS[5];
      Temperature20 = temperatureValuesS[6];
      Temperature21 = temperatureValuesS[7];
      Temperature22 = temperatureValuesS[8];

      // Each point ends inactive and visible, the same state PushNextTemperature leaves a cell in
      // after filling it.
      Image00Active = false;
      Image00Visible = true;
      Image01Active = false;
      Image01Visible = true;
      Image02Active = false;
      Image02Visible = true;
      Image10Active = false;
      Image10Visible = true;
      Image11Active = false;
      Image11Visible = true;
      Image12Active = false;
      Image12Visible = true;
      Image20Active = false;
      Image20Visible = true;
      Image21Active = false;
      Image21Visible = true;
      Image22Active = false;
      Image22Visible = true;

	 
    }

	/// <summary>
	/// Adds the given temperature to a specific field
	/// </summary>
	/// <param name="temperature">Add the sensorValue to the specific field</param>
	public void PushNextTemperature(float temperature)
    {
      // Once nine readings are in, pointer stays at 9 and later messages are ignored, so a tenth
      // reading changes nothing.
      if (pointer < 9)
      {
        
        // The value is stored as received and treated as Celsius; only the label is ever
        // converted.
        temperatureValues[pointer] = temperature;

        // Each case handles the cell just filled: it clears that cell's highlight, highlights the
        // next cell in row order, shows the cell and writes its label. Example: pointer 4 fills
        // Image11 and Temperature11, then highlights Image12.
        switch (pointer)
        {
          case (0):
            Image00Active = false;
            Image01Active = true;
            Image00Visible = true;
            // In Fahrenheit mode a reading of 36.6 becomes about 97.88 and is shown as 97.9; in
            // Celsius mode it is shown as 36.6.
            if (!celsius)
            {
              Temperature00 = (ConvertTemp.ConvertCelsiusToFahrenheit(temperature)).ToString("F1");
            }
            else
            {
              // Celsius text is the raw reading to one decimal place, so 23.46 is shown as 23.5.
              Temperature00 = (temperature).ToString("F1");
            }
            break;
          case (1):
            Image01Active = false;
            Image02Active = true;
            Image01Visible = true;
            if (!celsius)
            {
              Temperature01 = (ConvertTemp.ConvertCelsiusToFahrenheit(temperature)).ToString("F1");
            }
            else
            {
              Temperature01 = (temperature).ToString("F1");
            }
            break;
          case (2):
            Image02Active = false;
            Image10Active = true;
            Image02Visible = true;
            if (!celsius)
            {
              Temperature02 = (ConvertTemp.ConvertCelsiusToFahrenheit(temperature)).ToString("F1");
            }
            else
            {
              Temperature02 = (temperature).ToString("F1");
            }
            break;
          case (3):
            Image10Active = false;
            Image11Active = true;
            Image10Visible = true;
            if (!celsius)
            {
              Temperature10 = (ConvertTemp.ConvertCelsiusToFahrenheit(temperature)).ToString("F1");
            }
            else
            {
              Temperature10 = (temperature).ToString("F1");
            }
            break;
          case (4):
            Image11Active = false;
            Image12Active = true;
            Image11Visible = true;
            if (!celsius)
            {
              Temperature11 = (ConvertTemp.ConvertCelsiusToFahrenheit(temperature)).ToString("F1");
            }
            else
            {
              Temperature11 = (temperature).ToString("F1");
            }
            break;
          case (5):
            Image12Active = false;
            Image20Active = true;
            Image12Visible = true;
            if (!celsius)
            {
              Temperature12 = (ConvertTemp.ConvertCelsiusToFahrenheit(temperature)).ToString("F1");
            }
            else
            {
              Temperature12 = (temperature).ToString("F1");
            }
            break;
          case (6):
            Image20Active = false;
            Image21Active = true;
            Image20Visible = true;
            if (!celsius)
            {
              Temperature20 = (ConvertTemp.ConvertCelsiusToFahrenheit(temperature)).ToString("F1");
            }
            else
            {
              Temperature20 = (temperature).ToString("F1");
            }
            break;
          case (7):
            Image21Active = false;
            Image22Active = true;
            Image21Visible = true;
            if (!celsius)
            {
              Temperature21 = (ConvertTemp.ConvertCelsiusToFahrenheit(temperature)).ToString("F1");
            }
            else
            {
              Temperature21 = (temperature).ToString("F1");
            }
            break;
          case (8):
            // Set before the notification so that the message carries true. No further cell is
            // highlighted after the last one.
            NavigationEnabled = true;
            Image22Active = false;
            Image22Visible = true;
            if (!celsius)
            {
              Temperature22 = (ConvertTemp.ConvertCelsiusToFahrenheit(temperature)).ToString("F1");
            }
            else
            {
              Temperature22 = (temperature).ToString("F1");
            }
            // Mediator calls each subscriber synchronously here. This class saves
            // ChildrenPositions under gridcoordinates, and any registered
            // AquireTemperatureViewModel swaps its flags. All of this happens before pointer
            // reaches 9 and before this reading's Properties writes.
            Mediator.Instance.NotifyColleagues(ViewModelMessages.TemperatureAquisitionsCompleted, NavigationEnabled);
            break;
        }

        // Incremented after the switch so that each case label equals the cell being filled.
        pointer++;

        // The arrays are stored by reference, so later writes to the same array objects show
        // through these entries until CleanLabels replaces temperatureValuesS.
        Application.Current.Properties["temperatures"] = temperatureValues; // So that we can load it from everywhere.
        Application.Current.Properties["temperaturesS"] = temperatureValuesS;
      
      }


    }

  }
}
