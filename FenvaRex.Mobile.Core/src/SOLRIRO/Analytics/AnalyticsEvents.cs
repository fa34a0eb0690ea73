namespace SOLRIRO.Analytics
{
    /// <summary>
    /// Names of the analytics events the actions record.
    /// </summary>
    public static class AnalyticsEvents
    {
        public const string CfdAndSpreadBetTradingKPI = "CfdAndSpreadBetTradingKPI";
        public const string CfdAndSpreadBetClose = "CfdAndSpreadBetClose";
    }
}
