/*
 * Wraps a single Celsius reading in a float property that can be changed after construction.
 */
using Thermalfield;

namespace ThermoView
{
    public class TemperatureValue
    {
        public TemperatureValue(float celsius)
        {
            Celsius = celsius;
        }
        public float Celsius { get; set; }
    }
}
