/*
 * Shows a failure snackbar for a close-positions response, but only when at least one order
 * response carries a dealer approval id and the message as a whole is not successful.
 */
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Messenger.Messages;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.SameDirection
{
  public class SameDirectionDealerApprovalClosePositionMessageObserver : ClosePositionsMessageObserverBase<PositionsCloseResponseMessage>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Stop()
    {
      base.Stop();
    }

    /// <summary>
    /// A close that went to the dealer for approval and was not accepted is told to the user.
    /// </summary>
    public override Task Receive(PositionsCloseResponseMessage message, bool messageObservingEventNetWork)
    {
      // Any returns false for an empty Responses list, so an empty response never reaches the
      // snackbar helper.
      if (message.Responses.Any(order => order.ApprovalResponseId != null))
      {
        ShowUnsuccessfulSnackbar(message);
      }

      return Task.CompletedTask;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowUnsuccessfulSnackbar(PositionsCloseResponseMessage messageToHandle)
    {
      if (!messageToHandle.IsSuccessful)
      {
        // FailReason wins when it is not null. Otherwise each response's ErrorMessage is joined,
        // so errors "X" and "Y" become "X, Y".
        ShowUnsuccessfulSnackbar(messageToHandle.FailReason ?? string.Join(", ", messageToHandle.Responses.Select(order => order.ErrorMessage)));
      }
    }
  }
}
