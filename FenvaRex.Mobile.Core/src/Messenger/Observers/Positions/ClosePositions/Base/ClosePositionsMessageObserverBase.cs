using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base
{
	/// <summary>
	/// TMessage must be both an MvxMessage, so the messenger can deliver it, and an
	/// ICloseResponseMessageBase, so close-response members are available.
	/// </summary>
	public abstract class ClosePositionsMessageObserverBase<TMessage> : MessageObserver<TMessage>
		where TMessage : MvvmCross.Plugin.Messenger.MvxMessage,
		ICloseResponseMessageBase
	{
		/// <summary>
		/// Success and failure notices go through the same ShowSnackbar path. Which one is used
		/// depends only on the caller.
		/// </summary>
		protected void ShowSuccessfulSnackbar(string message)
		{
			ShowSnackbar(message);
		}

		/// <summary>
		/// Looks the same as a success notice. It is kept as a separate entry point so callers
		/// state which outcome they report.
		/// </summary>
		protected void ShowUnsuccessfulSnackbar(string message)
		{
			ShowSnackbar(message);
		}

		private void ShowSnackbar(string message)
		{
			// Key and Message are set before publishing, so the published payload always carries
			// the Positions key and the given text.
			var snackbarPayload = new SnackbarPayload();
			snackbarPayload.Key = SnackbarMessageTags.Positions;
			snackbarPayload.Message = message;

			Messenger.RequestDisplayingSnackbar(this, snackbarPayload);
		}

		/// <summary>
		/// Logs the successful close of the market's positions by the order.
		/// </summary>
		protected void TrackSuccessfulClose(IMarket market, ITradeOrder tradeOrder, Direction positionDirection)
		{
			Logger.Info($"{positionDirection} positions on {market?.Name} closed by order {tradeOrder?.OrderId}");
		}

		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
	}
}
