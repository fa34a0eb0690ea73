namespace FenvaRex.Mobile.Core.Events.NavigationEvents.Interfaces
{
    /// <summary>
    /// Resolved once at start (App.InitializeLastChance / StartGlobalObservers) so that it is built
    /// and starts observing; the tree calls none of its members.
    /// </summary>
    public interface IAfterAuthenticateActionsAggregator
    {
    }
}
