namespace SOLRIRO.Analytics
{
    /// <summary>
    /// Names of the analytics events of the chart's filter and settings buttons.
    /// </summary>
    public static class FilterEventNames
    {
        public const string FullscreenSettingsChartButton = "FullscreenSettingsChartButton";
        public const string FullscreenSettingsChart = "FullscreenSettingsChart";
    }
}
