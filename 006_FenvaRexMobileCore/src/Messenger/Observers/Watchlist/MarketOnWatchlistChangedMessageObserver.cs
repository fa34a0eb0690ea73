using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using Humanizer;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Watchlist
{
  /// <summary>
  /// Handles MarketOnWatchlistChangedMessage through the shared MessageObserver base.
  /// </summary>
  public class MarketOnWatchlistChangedMessageObserver : MessageObserver<MarketOnWatchlistChangedMessage>
  {
  }
}
