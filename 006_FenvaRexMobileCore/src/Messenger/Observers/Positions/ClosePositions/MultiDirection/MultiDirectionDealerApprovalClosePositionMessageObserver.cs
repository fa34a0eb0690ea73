using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Messenger.Messages.Positions;
using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base;
using FenvaRex.Mobile.Core.Messenger.Observers.Trade.Base;
using FenvaRex.Mobile.Core.Orchestrators.Exceptions;
using FenvaRex.Mobile.Core.PositionsPool.Interfaces;
using FenvaRex.Mobile.Core.Reset.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Account.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Orchestrators.Exceptions.Base;
using FenvaRex.Mobile.Core.UI.NotificationBanners.Constants;
using FenvaRex.Mobile.Core.UI.NotificationBanners.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.MultiDirection
{
  /// <summary>
  /// Dealer-approval observer for multi-direction close responses.
  /// </summary>
  public class
    MultiDirectionDealerApprovalClosePositionMessageObserver : ClosePositionsMessageObserverBase<
      MultiDirectionPositionCloseResponseMessage>
  {
    /// <summary>
    /// Overrides the base Stop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Stop()
    {
    }
  }
}
