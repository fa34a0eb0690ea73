using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Messenger.Messages;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base
{
	/// <summary>
	/// A close the platform accepted is told to the user and tracked by the observer of its kind.
	/// </summary>
	public abstract class SuccessfulClosePositionsMessageObserverBase<TMessage> :
		ClosePositionsMessageObserverBase<TMessage>
		where TMessage : MvvmCross.Plugin.Messenger.MvxMessage, ICloseResponseMessageBase
	{
		/// <summary>
		/// The text told of a close done.
		/// </summary>
		protected static string ClosedMessage => AppResources.PositionClosedSuccessfully;

		public override Task Receive(TMessage message, bool messageObservingEventNetWork)
		{
			if (message.IsSuccessful)
			{
				ShowSuccessfulSnackbar(ClosedMessage);
				TrackSuccessfulClose(message);
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Records the successful close.
		/// </summary>
		protected abstract void TrackSuccessfulClose(TMessage messageToHandle);
	}
}
