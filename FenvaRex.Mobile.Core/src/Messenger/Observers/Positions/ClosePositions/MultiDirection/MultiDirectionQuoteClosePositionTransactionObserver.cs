/*
 * Observer of multi-direction position close responses that declares no members. From
 * ClosePositionsMessageObserverBase it gets protected helpers to show a Positions snackbar and to
 * log a successful close.
 */
using FenvaRex.Mobile.Core.Messenger.Messages;
using System.Reactive.Concurrency;
using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.MultiDirection
{
	public class MultiDirectionQuoteClosePositionTransactionObserver :
		ClosePositionsMessageObserverBase<MultiDirectionPositionCloseResponseMessage>
	{

	}
}
