/*
 * Abstract base for observers of SnackbarMessage that is also marked as a persistent message
 * observer. Subclasses get the protected OnContainerChanged hook, while showing and expiring a
 * snackbar payload stay private to this class.
 */
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Base
{
	public abstract class SnackbarMessageObserverBase :
		MessageObserver<SnackbarMessage>,
		IPersistentMessageObserver
	{
		protected void OnContainerChanged()
		{
			
		}

		private void ShowSnackbar(ISnackbarPayload snackbarPayload)
		{
			
		}

		private void ExpireSnackbarIfNeeded(ISnackbarPayload snackbarPayload)
		{
			
		}
	}
}
