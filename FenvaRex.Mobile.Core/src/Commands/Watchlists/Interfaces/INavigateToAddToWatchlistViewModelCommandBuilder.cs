using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Commands.Watchlists.Interfaces
{
    /// <summary>
    /// Builds the market row's command that opens AddMarketToWatchlistsViewModel for the row's market.
    /// </summary>
    public interface INavigateToAddToWatchlistViewModelCommandBuilder : IAsyncGuardedCommandBuilder<IMarketPO>
    {
    }
}
