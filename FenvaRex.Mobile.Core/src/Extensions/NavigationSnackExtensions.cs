using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Extensions;

public static class NavigationSnackExtensions
{
    /// <summary>
    /// Shows a snack with the message through the snackbar observer; the payload shown is returned.
    /// </summary>
    public static SnackbarPayload ShowSnack(this IExtendedMvxNavigationService navigationService, string message)
    {
        var payload = new SnackbarPayload { Message = message };
        Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(SnackbarMessage.ShowSnackbar(navigationService, payload));
        return payload;
    }

    /// <summary>
    /// Tags the snack with the key, so hiding snackbars by that key removes it.
    /// </summary>
    public static SnackbarPayload TrackWith(this SnackbarPayload payload, string key)
    {
        payload.Key = key;
        return payload;
    }
}
