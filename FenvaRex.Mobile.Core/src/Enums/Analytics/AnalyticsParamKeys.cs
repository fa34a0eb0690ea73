namespace FenvaRex.Mobile.Core.Enums.Analytics
{
    /// <summary>
    /// The properties an analytics event built with the params builder carries.
    /// </summary>
    public enum AnalyticsParamKeys
    {
        Instrument,
        Frequency,
        AccountType
    }
}
