using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.Models.PushNotifications.Localytics;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using MvvmCross;
using MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace FenvaRex.Host
{
    /// <summary>
    /// The heads' part in pushes and links: a push's data (key=value, as the push provider delivers it: category, mId, oId)
    /// made into the Core's payload as the Android head's BundleExtensions makes it, and handed on as its FenvaRexFirebaseMessagingService
    /// and SplashScreenActivity (the iOS head's NotificationsHandler) hand it; a link the app is opened with kept as the splash keeps it.
    /// </summary>
    public static class HostPushesAndLinks
    {
        /// <summary>
        /// Received while the app is open, a push goes to the Core's foreground handling. Received in the background and tapped,
        /// with a user in (the app running behind the splash) it goes to the background notification action, else it is kept
        /// for the start to pick up.
        /// </summary>
        public static Task Push(bool tappedFromBackground, IEnumerable<string> data)
        {
            var values = data.Select(pair => pair.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair.ElementAtOrDefault(1));
            var payload = new PushPayload
            {
                Payload = new ApsPayload { Category = values.GetValueOrDefault("category") },
                MarketId = int.TryParse(values.GetValueOrDefault("mId"), out var marketId) ? marketId : 0,
                OrderId = int.TryParse(values.GetValueOrDefault("oId"), out var orderId) ? orderId : 0,
                RawPayload = JsonConvert.SerializeObject(values),
            };
            if (!tappedFromBackground)
                return NewNotificationAction.Execute(payload);

            // A user in, as the Core's push observer tells it: the background action takes it (the iOS head's NotificationsHandler).
            if (Mvx.IoCProvider.Resolve<IUserRepository>().TryGetUser(out _))
                return Mvx.IoCProvider.Resolve<INotificationFromBackgroundAction>().ExecuteGuarded(payload);

            Settings.Notification = payload;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The app opened from a link: the link is kept (SplashScreenActivity.SaveDeeplinkToHandle) and the app's start runs, as a
        /// launch does (not awaited, as the splash does not wait for it: the log-in it starts may ask the user).
        /// </summary>
        public static Task OpenFromLink(string link)
        {
            Settings.PendingDeeplink = link;
            return ((IMvxAppStart)Mvx.IoCProvider.IoCConstruct(typeof(FenvaRexAppStart))).StartAsync();
        }
    }
}
