using System.Collections.Generic;
using System.Threading.Tasks;
using SOLRIRO.Notifications.Enums;

namespace SOLRIRO.Notifications.PushNotifications.Handlers
{
    /// <summary>
    /// Opens the page a push notification names; false when it names none this handler covers.
    /// </summary>
    public interface IPushNotificationPageNavigationHandler
    {
        Task<bool> Handle(PageNavigationAction pageNavigationAction, IDictionary<string, string> parameters);
    }
}
