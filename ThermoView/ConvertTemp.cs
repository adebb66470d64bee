using System;
using System.Runtime.CompilerServices;

namespace ThermoView
{
  static class ConvertTemp
  {
    #region Public

    /// <summary>
    /// Converts celsius tempertures to fahrenheits.
    /// </summary>    
    public static double ConvertCelsiusToFahrenheit(double c)
    {
      // For example, 100 °C gives 1.8 * 100 + 32 = 212 °F.
      return 1.8 * c + 32;
    }

    /// <summary>
    /// Converts fahrenheit temperatures to celsius.
    /// </summary>    
    public static Double ConvertFahrenheitToCelsius(double f)
    {
      // 5.0 is a double literal, so 5.0 / 9 is not truncated to 0 by integer division.
      return (5.0 / 9) * (f - 32);
    }
    #endregion


  }

}
