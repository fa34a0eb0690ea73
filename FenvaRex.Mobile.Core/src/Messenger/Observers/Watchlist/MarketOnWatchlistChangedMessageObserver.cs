/*
 * When a MarketOnWatchlistChangedMessage arrives, the observer asks the watchlists collection view
 * model it was given to reload. It adds no filtering of its own, so every message of that type
 * leads to one Reload call.
 */
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using Humanizer;
using System.Runtime.CompilerServices;
using SOLRIRO.Watchlists.Application.Messages;
using SOLRIRO.Watchlists.Application.ViewModels;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Watchlist
{
  /// <summary>
  /// Handles MarketOnWatchlistChangedMessage through the shared MessageObserver base: the watchlists
  /// tab reads its watchlists again.
  /// </summary>
  public class MarketOnWatchlistChangedMessageObserver : MessageObserver<MarketOnWatchlistChangedMessage>
  {
    /// <summary>
    /// Set once in the constructor and used on every message.
    /// </summary>
    private readonly WatchlistsCollectionViewModel _watchlistsCollectionViewModel;

    public MarketOnWatchlistChangedMessageObserver(WatchlistsCollectionViewModel watchlistsCollectionViewModel) : base(false)
    {
      _watchlistsCollectionViewModel = watchlistsCollectionViewModel;
    }

    /// <summary>
    /// The Reload task is returned as it is, so whoever awaits this handler waits for the reload to
    /// finish.
    /// </summary>
    protected override Task OnMessageArrived(MarketOnWatchlistChangedMessage messageToHandle) => _watchlistsCollectionViewModel.Reload();
  }
}
