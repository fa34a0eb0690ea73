namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Names of the analytics events the app tracks.
    /// </summary>
    public static class AnalyticsEventConstants
    {
        public const string FeedbackSubmitted = nameof(FeedbackSubmitted);
    }
}
