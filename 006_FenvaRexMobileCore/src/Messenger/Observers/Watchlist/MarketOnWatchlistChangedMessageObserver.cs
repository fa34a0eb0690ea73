using FenvaRex.Mobile.Core.Messenger.Messages.Watchlist;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Watchlist;
using FenvaRex.Mobile.Core.PresentationObjects.Watchlist.Interfaces;
using Humanizer;
using System.Runtime.CompilerServices;
using SOLRIRO.Watchlists.Application.Messages;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Watchlist
{
  /// <summary>
  /// Handles MarketOnWatchlistChangedMessage through the shared MessageObserver base.
  /// </summary>
  public class MarketOnWatchlistChangedMessageObserver : MessageObserver<MarketOnWatchlistChangedMessage>
  {
  }
}
