namespace FenvaRex.Mobile.Core.Services.Analytics.Interfaces
{
    /// <summary>
    /// An analytics event of its own kind, tracked under its name.
    /// </summary>
    public abstract class AnalyticsEvent
    {
        public abstract string Name { get; }
    }
}
