namespace FenvaRex.Mobile.Core.Constants.SmartSignalsTimeFrames
{
    public static class TimeFrames
    {
        /// <summary>
        /// Localization key of the alert shown when a load brings no signals.
        /// </summary>
        public const string SmartSignalNoSignalTitle = "SmartSignals_NoSignals_Title";

        /// <summary>
        /// How long that alert shows, in milliseconds.
        /// </summary>
        public const int SmartSignalAlertDuration = 3000;
    }
}
