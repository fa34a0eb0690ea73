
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
		
	}
}
