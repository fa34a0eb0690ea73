/*
 * Logs a multi-direction close response by passing its buy order and its sell order, each with the
 * market and its direction, to the shared per-order logging helper.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.MultiDirection
{
	/// <summary>
	/// Handles successful closes of MultiDirectionPositionCloseResponseMessage, using the success
	/// flow from SuccessfulClosePositionsMessageObserverBase.
	/// </summary>
	public class MultiDirectionSuccessfulClosePositionsMessageObserver :
		SuccessfulClosePositionsMessageObserverBase<MultiDirectionPositionCloseResponseMessage>
	{
		/// <summary>
		/// Overrides the message-level hook and fans out to the per-order overload from
		/// ClosePositionsMessageObserverBase.
		/// </summary>
		protected override void TrackSuccessfulClose(MultiDirectionPositionCloseResponseMessage messageToHandle)
		{
			// The two checks are independent: with both orders there are two log lines, buy first;
			// with neither, nothing is logged.
			if (messageToHandle.Response.BuyOrder != null)
			{
				TrackSuccessfulClose(messageToHandle.Market, messageToHandle.Response.BuyOrder, Direction.Buy);
			}

			if (messageToHandle.Response.SellOrder != null)
			{
				TrackSuccessfulClose(messageToHandle.Market, messageToHandle.Response.SellOrder, Direction.Sell);
			}
		}
	}
}
