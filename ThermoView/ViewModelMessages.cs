namespace ThermoView
{
    /// <summary>Messages to pass through the messaging service</summary>
    public enum ViewModelMessages
    {
        /// <summary>Being raised after user chose picture to share on twitter or Facebook</summary>
        PhotoWasChosen = 1,
        /// <summary>Being raised after user choose temperature to select points on which temperature will be shown</summary>
        TemperatureWasSelected = 2,
        /// <summary>Being raised after user rotate phone and grid reisized to fit new orientation</summary>
        GridWasResized = 3,
        /// <summary>
        /// Numbered from 1 with explicit values, so the numbers stay stable if names are reordered.
        /// </summary>
        TemperatureAquisitionsCompleted = 4,
        ShowTempLabels = 5,
        /// <summary>Being raised after user changed temperature scale</summary>
        TemperatureModeChanged = 6
    }
}
