using FenvaRex.Mobile.Core.Messenger.Messages.Positions;
using FenvaRex.Mobile.Core.Resources.Localization;
using FenvaRex.Mobile.Core.Services.ErrorResolver.Interfaces;
using FenvaRex.Mobile.Core.Utilities.DetailedErrorFormat;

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
