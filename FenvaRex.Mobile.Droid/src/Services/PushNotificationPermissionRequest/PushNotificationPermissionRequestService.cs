/*
 * Checks and requests Android's post-notifications permission through MAUI Permissions, mapping
 * the result onto the shared Permission enum.
 */
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using SOLRIRO.Notifications.PushNotifications.Services;
using SOLRIRO.Notifications.PushNotifications.Services.PushNotificationPermissionRequest;

namespace FenvaRex.Mobile.Droid.Services.PushNotificationPermissionRequest;

public class PushNotificationPermissionRequestService : IPushNotificationPermissionRequestService
{
    public async Task<Permission> CheckPermissionStatusAsync()
    {
        var status = await Permissions.CheckStatusAsync<Permissions.PostNotifications>();

        // Only Denied is split. It becomes ShowRationale when Android asks for a rationale,
        // otherwise Firstrequest. Every other status, including Unknown or Restricted, is returned
        // as Granted.
        if (status == PermissionStatus.Denied)
        {
            return Permissions.ShouldShowRationale<Permissions.PostNotifications>() ? Permission.ShowRationale : Permission.Firstrequest;
        }

        return Permission.Granted;
    }

    public async Task<bool> RequestPermissionAsync()
    {
        // True only for Granted; any other result gives false.
        return await Permissions.RequestAsync<Permissions.PostNotifications>() == PermissionStatus.Granted;
    }
}
