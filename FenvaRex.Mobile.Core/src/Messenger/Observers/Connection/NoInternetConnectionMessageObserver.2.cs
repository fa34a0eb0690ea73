/*
 * Shows a blocking error dialog whenever a no-connection message arrives, after logging the
 * carried exception at debug level through NLog. The title, text and OK button are all localized.
 * The handler awaits the dialog task, so it finishes only when the ShowDialog task finishes.
 */
using System.Threading.Tasks;
using Anotar.NLog;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Connection;

public class NoInternetConnectionMessageObserver : MessageObserver<NoInternetConnectionMessage>
{
    private readonly IDialogService _dialogService;
    private readonly ILocalizationProvider _localizationProvider;
    
    public NoInternetConnectionMessageObserver(IDialogService dialogService, ILocalizationProvider localizationProvider) 
        : base(performWhileComposed: false)
    {
        // No null checks here, unlike the other observers; a null service fails only when a
        // message is handled.
        _dialogService = dialogService;
        _localizationProvider = localizationProvider;
    }

    #region Overrides of MessageObserver<NoInternetConnectionMessage>

    protected override async Task OnMessageArrived(NoInternetConnectionMessage messageToHandle)
    {
        var errorTitle = _localizationProvider["Error"];
        var message = _localizationProvider["NoInternetConnection"];

        // Dereferences the message's Exception, so a message with a null Exception throws here
        // before any dialog is shown.
        LogTo.DebugException(messageToHandle.Exception.Message, messageToHandle.Exception);
        await ShowMessage(errorTitle, message);
    }

    private Task ShowMessage(string title, string message)
    {
        var dialog = DialogBuilder.Builder
            .AddFirstButton(_localizationProvider["Ok"])
            .AddMessage(message)
            .AddTitle(title);

        // The task is returned, not awaited here, so OnMessageArrived's await waits on the dialog
        // service's task.
        return _dialogService.ShowDialog(dialog.Create());
    }

    #endregion
}
