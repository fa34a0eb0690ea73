using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Messenger.PayloadStoring.Interfaces;
using FenvaRex.Mobile.Core.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using FenvaRex.Mobile.Core.Resources.Localization;
using FenvaRex.Mobile.Core.Services.Connectivity.Interfaces;
using FenvaRex.Mobile.Core.Services.Permissions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Developments;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Connection
{
	/// <summary>
	/// Reacts to NoInternetConnectionMessage. All handling is inherited from MessageObserver, since
	/// no members are declared here.
	/// </summary>
	public class NoInternetConnectionMessageObserver : MessageObserver<NoInternetConnectionMessage>
	{
	}
}
