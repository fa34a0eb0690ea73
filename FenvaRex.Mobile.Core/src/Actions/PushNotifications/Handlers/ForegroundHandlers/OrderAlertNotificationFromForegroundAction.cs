/*
 * Handles an order-executed ("OE") notification in the foreground through the base's confirm
 * dialog, with the localized "OrderExecuted" text on the first button. Choosing that button hands
 * the whole payload to the order-details action, which loads the position by OrderId and navigates
 * to its details. When an action source is attached, this action's invocation origin is copied
 * into that inner action's execution context.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Base;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.Interfaces;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers
{
   public class OrderAlertNotificationFromForegroundAction : NotificationActionBase, IOrderAlertNotificationFromForegroundAction
   {
      /// <summary>
      /// The base compares this against the payload category; the background dispatcher's switch
      /// uses the same "OE" literal.
      /// </summary>
      public const string Category = "OE";
      public const FenvaRexNotificationAction NotificationAction = FenvaRexNotificationAction.ShowPositionAction;

      /// <summary>
      /// Same target as the background dispatcher's "OE" branch; it receives the payload unchanged.
      /// </summary>
      private readonly IOpenOrderDetailsFromAlertNotificationHandleAction _openOrderDetailsFromAlertNotificationHandleAction;
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public OrderAlertNotificationFromForegroundAction(IOpenOrderDetailsFromAlertNotificationHandleAction openOrderDetailsFromAlertNotificationHandleAction)
      {
         _openOrderDetailsFromAlertNotificationHandleAction = openOrderDetailsFromAlertNotificationHandleAction;
      }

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

      /// <summary>
      /// Evaluated each time the dialog is built, so the label follows the current localization
      /// provider.
      /// </summary>
      protected override string FirstButtonText
      {
         [SuppressMessage("ReSharper", "ValueParameterNotUsed")]
         [MethodImpl(MethodImplOptions.NoInlining)]
         get => LocalizationProviderLocator.LocalizationProvider["OrderExecuted"];
      }

      /// <inheritdoc />
      [SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")]
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override void OnActionSourceAttached(ActionSource actionSource)
      {
         // Attaches under ExecutionContextKeys.InvocationOrigin, so the inner action holds the
         // same origin value as this one; the actionSource argument is not read.
         _openOrderDetailsFromAlertNotificationHandleAction.ExecutionContext.Attach(ExecutionContextKeys.InvocationOrigin, InvocationOrigin);
      }

      /// <summary>
      /// Opens the details of the position the executed order made.
      /// </summary>
      protected override Task PerformNotificationAction(PushPayload pushPayload) =>
         _openOrderDetailsFromAlertNotificationHandleAction.ExecuteGuarded(pushPayload);
   }
}
