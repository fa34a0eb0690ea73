/*
 * Handles a price-alert ("PA") notification in the foreground through the base's confirm dialog,
 * with the localized "TradeNow" text on the first button. Choosing that button passes the
 * payload's MarketId to the trade-ticket action. PerformNotificationAction has no token parameter,
 * so that call runs with the default cancellation token. When an action source is attached, this
 * action's invocation origin is copied into the inner action's execution context.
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
   public class PriceAlertNotificationFromForegroundAction : NotificationActionBase, IPriceAlertNotificationFromForegroundAction
   {
      /// <summary>
      /// The base compares this against the payload category; the background dispatcher routes the
      /// same "PA" literal to the same trade-ticket action.
      /// </summary>
      public const string Category = "PA";
      public const FenvaRexNotificationAction NotificationAction = FenvaRexNotificationAction.TradeAction;

      /// <summary>
      /// The only collaborator, set once by the constructor.
      /// </summary>
      private readonly IOpenTransactionForMarketAction _openTransactionForMarketAction;
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PriceAlertNotificationFromForegroundAction(IOpenTransactionForMarketAction openTransactionForMarketAction)
      {
         _openTransactionForMarketAction = openTransactionForMarketAction;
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
         get => LocalizationProviderLocator.LocalizationProvider["TradeNow"];
      }

      /// <inheritdoc />
      [SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")]
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override void OnActionSourceAttached(ActionSource actionSource)
      {
         // Attaches under ExecutionContextKeys.InvocationOrigin, so the trade-ticket action holds
         // this action's origin; the actionSource argument is not read.
         _openTransactionForMarketAction.ExecutionContext.Attach(ExecutionContextKeys.InvocationOrigin, InvocationOrigin);
      }

      /// <summary>
      /// Opens the trade ticket for the alerted market.
      /// </summary>
      protected override Task PerformNotificationAction(PushPayload pushPayload) =>
         _openTransactionForMarketAction.ExecuteGuarded(pushPayload.MarketId);
   }
}
