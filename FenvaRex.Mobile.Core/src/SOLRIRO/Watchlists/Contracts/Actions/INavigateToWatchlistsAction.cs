using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace SOLRIRO.Watchlists.Contracts.Actions
{
    /// <summary>
    /// Opens the watchlists tab (a push notification's page navigation calls it).
    /// </summary>
    public interface INavigateToWatchlistsAction : IGuardedAction
    {
    }
}
