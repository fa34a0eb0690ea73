using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Messenger.Messages;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.SameDirection
{
  /// <summary>
  /// Close-position observer for same-direction responses that go to dealer approval.
  /// </summary>
  public class SameDirectionDealerApprovalClosePositionMessageObserver : ClosePositionsMessageObserverBase<PositionsCloseResponseMessage>
  {
    /// <summary>
    /// Overrides the base Stop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Stop()
    {
    }
    
    /// <summary>
    /// Shows a snackbar when the close from the given response did not succeed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowUnsuccessfulSnackbar(PositionsCloseResponseMessage messageToHandle)
    {
    }
  }
}
