namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// The names of the screens the analytics service is told the user is on.
    /// </summary>
    public static class AnalyticsScreenNames
    {
        public const string ManageFunds = nameof(ManageFunds);
    }
}
