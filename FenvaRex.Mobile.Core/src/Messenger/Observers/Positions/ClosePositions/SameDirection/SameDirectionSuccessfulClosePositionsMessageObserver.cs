/*
 * Passes each order response in a successful close to the base class's tracking overload, together
 * with the message's market and a direction read from that response.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.SameDirection
{
  public class
    SameDirectionSuccessfulClosePositionsMessageObserver : SuccessfulClosePositionsMessageObserverBase<
      PositionsCloseResponseMessage>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void TrackSuccessfulClose(PositionsCloseResponseMessage messageToHandle)
    {
      foreach (var order in messageToHandle.Responses)
      {
        // If a response has no orders, FirstOrDefault yields null and the direction falls back to
        // its type's default value, so that response is still tracked.
        TrackSuccessfulClose(messageToHandle.Market, order, order.Orders.FirstOrDefault()?.Direction ?? default);
      }
    }
  }
}
