namespace FenvaRex.Mobile.Core.Enums.Analytics
{
    /// <summary>
    /// The analytics events logged with a params builder.
    /// </summary>
    public enum AnalyticsEventNames
    {
        FullChartOpened
    }
}
