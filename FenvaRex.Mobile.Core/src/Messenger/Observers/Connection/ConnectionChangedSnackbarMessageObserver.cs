/*
 * Turns network state changes into snackbar show and hide requests. Any state without full
 * internet publishes a show request for one prebuilt payload keyed NoInternetConnection. Internet
 * publishes a hide request for that same key, so the SnackbarMessage observer removes every
 * snackbar carrying it. The work is done by republishing through the messenger, not by touching
 * any UI here.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Connection;

public class ConnectionChangedSnackbarMessageObserver : MessageObserver<InternetConnectionChangedMessage>, IPersistentMessageObserver
{
    /// <summary>
    /// Serves both as the localization key for the text and as the snackbar Key, which is what ties
    /// the hide request to the shown payload.
    /// </summary>
    private const string NoInternetConnection = nameof(NoInternetConnection);
    
    private readonly ISnackbarPayload _snackbarData;
    
    public ConnectionChangedSnackbarMessageObserver() : base(performWhileComposed: false)
    {
        // The text is read once here, so it does not follow a later language change.
        var snackbarMessage = LocalizationProviderLocator.LocalizationProvider[NoInternetConnection];
        
        // The same instance is reused for every show request. With CancelsOtherSnackbars false,
        // SnackbarMessageObserverBase displays it only when it is the only snackbar in its list.
        _snackbarData = new SnackbarPayload
        {
            Message = snackbarMessage,
            Key = NoInternetConnection,
            CancelsOtherSnackbars = false
        };
    }

    public override bool ShouldStopOnDisappearing => false;

    #region Overrides of MessageObserver<InternetConnectionChangedMessage>

    protected override Task OnMessageArrived(InternetConnectionChangedMessage messageToHandle)
    {
        SnackbarMessage snackbarMessage;
        switch (messageToHandle.NetworkState)
        {
            case NetworkAccess.Unknown:
            case NetworkAccess.None:
            // Local and ConstrainedInternet count as offline alongside None and Unknown; only full
            // Internet access hides the snackbar.
            case NetworkAccess.Local:
            case NetworkAccess.ConstrainedInternet:
                snackbarMessage = SnackbarMessage.ShowSnackbar(this, _snackbarData);
                break;
            case NetworkAccess.Internet:
                snackbarMessage = SnackbarMessage.HideSnackbars(this, NoInternetConnection);
                break;
            default:
                // An enum value outside the listed cases throws instead of silently doing nothing.
                throw CiException<ArgumentOutOfRangeException>.WithParameterName(nameof(InternetConnectionChangedMessage.NetworkState));
        }
        
        Messenger.Publish(snackbarMessage);
        return Task.CompletedTask;
    }

    #endregion
}
