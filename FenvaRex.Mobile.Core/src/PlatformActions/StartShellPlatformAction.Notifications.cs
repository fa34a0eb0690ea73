using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.Storage;
using Newtonsoft.Json.Linq;
using SOLRIRO.Notifications.Enums;
using SOLRIRO.Notifications.PushNotifications.Handlers;

namespace FenvaRex.Mobile.Core.PlatformActions
{
    public partial class StartShellPlatformAction : IInjector<IPushNotificationPageNavigationHandler>
    {
        private IPushNotificationPageNavigationHandler _pushNotificationPageNavigationHandler;

        public void Inject(IPushNotificationPageNavigationHandler service)
        {
            _pushNotificationPageNavigationHandler = service;
        }

        /// <summary>
        /// A notification kept until the user is in (tapped while the app was closed, or not handled
        /// where it arrived) whose category names an app page opens that page, with the values of its
        /// payload; any other goes to the background notification action (a price alert's ticket, an
        /// executed order's position, else its market's overview). It is handled once.
        /// </summary>
        private async Task OpenPendingNotificationPage()
        {
            var notification = Settings.Notification;
            if (notification?.Payload?.Category is not { } category)
            {
                return;
            }

            if (!Enum.TryParse<PageNavigationAction>(category, out var page) || !Enum.IsDefined(page))
            {
                Settings.Notification = null;
                await _notificationFromBackgroundAction.ExecuteGuarded(notification);
            }
            else if (await _pushNotificationPageNavigationHandler.Handle(page, PayloadValues(notification)))
            {
                Settings.Notification = null;
            }
        }

        private static IDictionary<string, string> PayloadValues(PushPayload notification)
        {
            var values = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(notification.RawPayload))
            {
                foreach (var property in JObject.Parse(notification.RawPayload).Properties())
                {
                    if (property.Value is JValue value)
                    {
                        values[property.Name] = value.ToString();
                    }
                }
            }

            return values;
        }
    }
}
