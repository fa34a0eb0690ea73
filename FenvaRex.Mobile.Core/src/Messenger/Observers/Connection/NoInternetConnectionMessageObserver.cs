/*
 * Observer for NoInternetConnectionMessage that declares no members, so its handling of the
 * message is whatever the MessageObserver base provides.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Connection
{
	public class NoInternetConnectionMessageObserver : MessageObserver<NoInternetConnectionMessage>
	{
	}
}
