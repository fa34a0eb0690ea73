namespace FenvaRex.Mobile.Core.Models.Preferences.AlertsSettings
{
    /// <summary>
    /// The user's alert settings; an expiry notice needs alerts enabled.
    /// </summary>
    public class AlertsSettingsPreferences
    {
        public bool IsAlertsEnabled { get; set; }
    }
}
