using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Messenger.Messages.Positions;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.UI.NotificationBanners.Interfaces;
using FenvaRex.Mobile.Core.UI.NotificationBanners.Models;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.SameDirection
{
  /// <summary>
  /// Observes same-direction close responses for quote transactions.
  /// </summary>
  public class SameDirectionQuoteClosePositionTransactionObserver : MessageObserver<PositionsCloseResponseMessage>
  {
  }
}
