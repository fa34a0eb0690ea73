/*
 * Observer of MultiDirectionPositionCloseResponseMessage built on
 * ClosePositionsMessageObserverBase, whose shared close-position handling it keeps unchanged. Its
 * one member overrides Stop and only forwards to the base.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Messenger.Messages;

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
      // Forwards to the base, so stopping behaves exactly as in ClosePositionsMessageObserverBase.
      base.Stop();
    }
  }
}
