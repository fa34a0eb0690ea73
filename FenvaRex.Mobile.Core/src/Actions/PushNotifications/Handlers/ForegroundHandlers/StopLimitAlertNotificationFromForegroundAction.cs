/*
 * Handles a stop/limit ("OSL") notification in the foreground through the base's confirm dialog,
 * with the localized "OpenStopLimitExpired" text on the first button. Choosing that button
 * navigates to OrdersViewModel through the base's protected MvxNavigationService, so that Inject
 * call must have happened first. The payload is not read, and no origin is passed to other
 * actions.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Base;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using JetBrains.Annotations;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers
{
   public class StopLimitAlertNotificationFromForegroundAction : NotificationActionBase, IStopLimitAlertNotificationFromForegroundAction
   {
      /// <summary>
      /// No case in the background dispatcher's switch matches this value, so in the background
      /// such a notification opens the market overview instead.
      /// </summary>
      public const string Category = "OSL";
      public const FenvaRexNotificationAction NotificationAction = FenvaRexNotificationAction.TradeHistoryAction;

      protected override FenvaRexNotificationAction InstanceNotificationAction
      {
         [SuppressMessage("ReSharper", "ValueParameterNotUsed")]
         [MethodImpl(MethodImplOptions.NoInlining)]
         get => NotificationAction;
      }

      protected override string InstanceCategory
      {
         [SuppressMessage("ReSharper", "ValueParameterNotUsed")]
         [MethodImpl(MethodImplOptions.NoInlining)]
         get => Category;
      }

      protected override string FirstButtonText
      {
         [SuppressMessage("ReSharper", "ValueParameterNotUsed")]
         [MethodImpl(MethodImplOptions.NoInlining)]
         get => LocalizationProviderLocator.LocalizationProvider["OpenStopLimitExpired"];
      }

      /// <summary>
      /// Opens the orders list, where the stop/limit orders are.
      /// </summary>
      protected override Task PerformNotificationAction(PushPayload pushPayload) =>
         MvxNavigationService.Navigate<OrdersViewModel>();
   }
}
