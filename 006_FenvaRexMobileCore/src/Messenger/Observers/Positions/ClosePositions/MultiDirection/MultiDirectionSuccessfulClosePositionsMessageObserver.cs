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
		protected override void TrackSuccessfulClose(MultiDirectionPositionCloseResponseMessage messageToHandle)
		{
			
		}
	}
}
