/*
 * Turns a PushPayload into Android notification content and buttons, each backed by a
 * PendingIntent that starts SplashScreenActivity with the routing action, the JSON payload and an
 * id as extras. The payload's Category chooses the tap action and, for the codes PA, OSL and OE,
 * two localized buttons. When a Marketing Cloud NotificationMessage is given, the tap and button
 * intents are passed through that SDK's RedirectIntentForAnalytics first. The only shared state is
 * one Random, which supplies notification ids and PendingIntent request codes.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Droid.Activities.App;
using FenvaRex.Mobile.Droid.Extensions.PushNotifications;
using System;
using SOLRIRO.Notifications.Enums;
using ConfigService = FenvaRex.Mobile.Core.Services.ConfigService;

namespace FenvaRex.Mobile.Droid.Services.PushNotifications
{
   /// <summary>
   /// Builds Android notifications whose tap and buttons relaunch the splash screen. They carry a
   /// FenvaRexNotificationAction and the serialized payload for routing.
   /// </summary>
   public class PushNotificationBuilder
   {
        /// <summary>
        /// Shared by every call; it supplies both the id put in the intent extras and a separate
        /// request code for each PendingIntent.
        /// </summary>
        private readonly Random _random = new Random();

        /// <summary>
        /// Sets the content intent through CreateNotification and then adds category buttons to the
        /// builder it returns, so the buttons follow the content setup.
        /// </summary>
        public NotificationCompat.Builder CreatePushNotificationForCategory(Context context, NotificationCompat.Builder notificationBuilder, PushPayload payload)
        {
            // One id per notification, shared by its tap intent and all its buttons.
            var notificationId = _random.Next();
            var builder = CreateNotification(context, notificationBuilder, payload, notificationId);
            AttachActions(context, builder, payload, notificationId);                      
            return notificationBuilder;
        }
        /// <summary>
        /// Same flow as the overload above, but both the tap intent and each button intent are
        /// redirected through Marketing Cloud analytics for notificationMessage.
        /// </summary>
        public NotificationCompat.Builder CreatePushNotificationForCategory(Context context, NotificationCompat.Builder notificationBuilder, PushPayload payload, global::Salesforce.MarketingCloud.Android.Notifications.NotificationMessage notificationMessage)
        {
            var notificationId = _random.Next();
            var builder = CreateNotification(context, notificationBuilder, payload, notificationId, notificationMessage);
            AttachActions(context, builder, payload, notificationId, notificationMessage);
            return notificationBuilder;
        }

        /// <summary>
        /// Gives callers only the tap intent for a payload, using the same category routing as a
        /// built notification.
        /// </summary>
        public PendingIntent CreatePendingIntentFromPayload(Context context, PushPayload payload)
        {
            var notificationId = _random.Next();
            return CreatePendingIntentForCategory(context, payload, notificationId);
        }

        /// <summary>
        /// Ignores the category and always routes to NavigateToCustomUrl.
        /// </summary>
        public PendingIntent CreatePendingIntentForUrl(Context context, PushPayload payload)
        {
            var notificationId = _random.Next();
            return CreatePendingIntent(context, FenvaRexNotificationAction.NavigateToCustomUrl, payload, notificationId);
        }

        private PendingIntent CreatePendingIntentForCategory(Context context, PushPayload pushPayload, int notificationId)
        {
            PendingIntent pendingIntent;
            // The three fixed codes map to dedicated screens; any other value is tried as a
            // PageNavigationAction name.
            switch (pushPayload.Payload.Category)
            {
                case "PA":
                    pendingIntent = CreatePendingIntent(context, FenvaRexNotificationAction.NavigateToManagePriceAlerts, pushPayload, notificationId);
                    break;
                case "OSL":
                    pendingIntent = CreatePendingIntent(context, FenvaRexNotificationAction.NavigateToOrdersStopLimit, pushPayload, notificationId);
                    break;
                case "OE":
                    pendingIntent = CreatePendingIntent(context, FenvaRexNotificationAction.NavigateToOrderEntry, pushPayload, notificationId);
                    break;
                default:
                    object navigationAction;
                    // The parsed value is discarded; only whether parsing succeeded matters. For
                    // example, a category matching a PageNavigationAction member gives
                    // NavigateToAppPage, while an unknown string gives Other.
                    var pageNavigation = Enum.TryParse(typeof(PageNavigationAction),pushPayload.Payload.Category, out navigationAction);

                    var notificationAction = pageNavigation ? FenvaRexNotificationAction.NavigateToAppPage : FenvaRexNotificationAction.Other;
                    pendingIntent = CreatePendingIntent(context, notificationAction, pushPayload, notificationId);
                    break;
            }

            return pendingIntent;
        }
        /// <summary>
        /// Builds the tap intent first and wraps it for analytics when needed, so FillBuilder
        /// receives the final intent. It also receives the configured brand name and the payload's
        /// alert text.
        /// </summary>
        private NotificationCompat.Builder CreateNotification(Context context, NotificationCompat.Builder notificationBuilder, PushPayload pushPayload,int notificationId, global::Salesforce.MarketingCloud.Android.Notifications.NotificationMessage notificationMessage = null)
        {
            var brandName = ConfigService.Instance["Keys:BrandName"];
            var pendingIntent = CreatePendingIntentForCategory(context, pushPayload, notificationId); 
            pendingIntent = notificationMessage != null ?  global::Salesforce.MarketingCloud.Android.Notifications.NotificationManager.RedirectIntentForAnalytics(context, pendingIntent, notificationMessage, true) : pendingIntent;
            notificationBuilder = notificationBuilder.FillBuilder(pendingIntent, brandName, pushPayload.Payload.Alert);
            return notificationBuilder;
        }

        /// <summary>
        /// Each call makes a new intent and a new PendingIntent, so every button gets its own
        /// intent even when it shares a notification id.
        /// </summary>
        private PendingIntent CreatePendingIntent(Context context, FenvaRexNotificationAction fenvaRexNotificationAction,PushPayload payload,int notificationId)
        {
            var intent = new Intent(context, typeof(SplashScreenActivity));
            // MAIN with LAUNCHER makes the intent look like a launcher start of the splash screen.
            intent.SetAction("android.intent.action.MAIN");
            intent.AddCategory("android.intent.category.LAUNCHER");
            // With ClearTop and SingleTop, a running splash screen on top of the task gets the
            // intent instead of a new instance, and activities above it are cleared.
            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            // The action is stored as its int value, and the payload as a JSON string under
            // "PushPayload", for the splash screen to read back.
            intent.PutExtra("FenvaRexNotificationAction", (int)fenvaRexNotificationAction);
            intent.PutExtra("PushPayload", Newtonsoft.Json.JsonConvert.SerializeObject(payload));
            intent.PutExtra("FenvaRexFirebaseMessagingService", notificationId);

            // Android 12 and later require an explicit mutability flag, so Mutable is used there;
            // older versions use OneShot. A random request code keeps PendingIntents apart,
            // because Android matches them on the intent and request code but not the extras.
            return Build.VERSION.SdkInt >= BuildVersionCodes.S 
                ? PendingIntent.GetActivity(context, _random.Next(), intent, PendingIntentFlags.Mutable) 
                : PendingIntent.GetActivity(context, _random.Next(), intent, PendingIntentFlags.OneShot);
        }

        /// <summary>
        /// Icon 0 means the button has no icon; the label is the localized text passed in option.
        /// </summary>
        private void CreateAction(Context context, string option, NotificationCompat.Builder notification, FenvaRexNotificationAction fenvaRexNotificationAction, PushPayload payload, int notificationId, global::Salesforce.MarketingCloud.Android.Notifications.NotificationMessage notificationMessage)
        {
            var intent = CreatePendingIntent(context, fenvaRexNotificationAction, payload, notificationId);
            var action = new NotificationCompat.Action.Builder(0, option, ConvertPendingIntentWithAnalyticsIfNeeded(context, intent, notificationMessage)).Build();
            notification.AddAction(action);
        }

        /// <summary>
        /// Categories other than PA, OSL and OE get no buttons. Labels are looked up in the
        /// localization provider by the enum member's name.
        /// </summary>
        private void AttachActions(Context context, NotificationCompat.Builder notification, PushPayload jsonPayload , int notificationId,global::Salesforce.MarketingCloud.Android.Notifications.NotificationMessage notificationMessage = null)
        {
            ILocalizationProvider localizationProvider = LocalizationProviderLocator.LocalizationProvider;
            switch (jsonPayload.Payload.Category)
            {
                case "PA":
                    CreateAction(context, localizationProvider[FenvaRexNotificationAction.OpenTrade.ToString()], notification, FenvaRexNotificationAction.OpenTrade, jsonPayload, notificationId,notificationMessage);
                    CreateAction(context, localizationProvider[FenvaRexNotificationAction.ManagePriceAlerts.ToString()], notification, FenvaRexNotificationAction.ManagePriceAlerts, jsonPayload, notificationId, notificationMessage);                   
                    break;
                case "OSL":
                    CreateAction(context, localizationProvider[FenvaRexNotificationAction.OpenStopLimitOrders.ToString()], notification, FenvaRexNotificationAction.OpenStopLimitOrders, jsonPayload, notificationId, notificationMessage);
                    CreateAction(context, localizationProvider[FenvaRexNotificationAction.ManageStopLimitOrders.ToString()], notification, FenvaRexNotificationAction.ManageStopLimitOrders, jsonPayload, notificationId, notificationMessage);
                    break;
                // OE reuses the OpenStopLimitOrders button and adds OpenOrderEntry as its second
                // button.
                case "OE":
                    CreateAction(context, localizationProvider[FenvaRexNotificationAction.OpenStopLimitOrders.ToString()], notification, FenvaRexNotificationAction.OpenStopLimitOrders, jsonPayload, notificationId, notificationMessage);
                    CreateAction(context, localizationProvider[FenvaRexNotificationAction.OpenOrderEntry.ToString()], notification, FenvaRexNotificationAction.OpenOrderEntry, jsonPayload, notificationId, notificationMessage); 
                    break;
            }
        }

        /// <summary>
        /// Returns the intent unchanged when there is no Marketing Cloud message.
        /// </summary>
        private PendingIntent ConvertPendingIntentWithAnalyticsIfNeeded(Context context,PendingIntent intent,global::Salesforce.MarketingCloud.Android.Notifications.NotificationMessage notificationMessage = null)
        {
            return notificationMessage != null ? global::Salesforce.MarketingCloud.Android.Notifications.NotificationManager.RedirectIntentForAnalytics(context, intent, notificationMessage, true) : intent;
        }
   }
}
