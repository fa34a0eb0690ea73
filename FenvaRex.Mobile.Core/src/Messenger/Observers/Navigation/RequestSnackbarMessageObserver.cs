using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Navigation.Parameters;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Payloads.Snackbars;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Navigation;

/// <summary>
/// Shows, on the screen below, the snackbar of the modal last closed with a DismissModalParam once its closer asks for it: the
/// param's title and message, in the error style for an error result.
/// </summary>
public class RequestSnackbarMessageObserver : MessageObserver<RequestSnackbarMessage>
{
    /// <summary>
    /// How the modal last closed ended, handed on by its close; shown once.
    /// </summary>
    public static DismissModalParam DismissModalParam { get; set; }

    protected override Task OnMessageArrived(RequestSnackbarMessage messageToHandle)
    {
        if (DismissModalParam is { } param)
        {
            DismissModalParam = null;
            Messenger.RequestDisplayingSnackbar(this, new SnackbarPayload { Message = $"{param.Title}: {param.Message}", SnackbarStyle = param.IsErrorResult ? SnackbarStyle.Error : SnackbarStyle.Normal });
        }

        return Task.CompletedTask;
    }
}
