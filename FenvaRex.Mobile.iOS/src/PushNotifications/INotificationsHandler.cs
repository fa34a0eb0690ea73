/*
 * Contract for asynchronously handling a push notification payload, given the application's state.
 */
using FenvaRex.Mobile.Core.Enums;
using Foundation;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.iOS.PushNotifications
{
    public interface INotificationsHandler
    {
        Task HandleNotification(NSDictionary userInfo, ApplicationState state);
    }
}
