using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Messages;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base
{
	/// <summary>
	/// Uses the same constraints as ClosePositionsMessageObserverBase, so any message accepted here
	/// is also valid for the shared snackbar helpers.
	/// </summary>
	public abstract class UnsuccessfulClosePositionsMessageObserverBase<TMessage> :
		ClosePositionsMessageObserverBase<TMessage>
		where TMessage : MvvmCross.Plugin.Messenger.MvxMessage, ICloseResponseMessageBase
	{
		/// <summary>
		/// A close that failed is told to the user with the reason it failed for.
		/// </summary>
		public override Task Receive(TMessage message, bool messageObservingEventNetWork)
		{
			if (!message.IsSuccessful)
			{
				ShowUnsuccessfulSnackbar(message.FailReason ?? string.Join(", ", message.Responses.Select(order => order.ErrorMessage)));
			}

			return Task.CompletedTask;
		}
	}
}
