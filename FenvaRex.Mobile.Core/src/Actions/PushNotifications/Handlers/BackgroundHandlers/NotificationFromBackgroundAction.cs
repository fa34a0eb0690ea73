/*
 * Routes a push notification, with no dialog, to one of three navigation actions by its payload
 * category, passing the cancellation token on. The "PA" and "OE" literals equal the Category
 * constants of the foreground price-alert and order-executed handlers, and both paths reach the
 * same inner actions. Every other category, including the stop/limit "OSL", falls to the market
 * overview. The origin override only defers to the base class.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using JetBrains.Annotations;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers
{
   /// <summary>
   /// The action which is sent by automated tasks.
   /// </summary>
   public class NotificationFromBackgroundAction : GuardedAction<PushPayload>, INotificationFromBackgroundAction
   {
      /// <summary>
      /// The trade-ticket and overview actions receive just the payload's MarketId. The
      /// order-details action receives the whole PushPayload because it reads OrderId.
      /// </summary>
      private readonly IOpenTransactionForMarketAction _openTransactionForMarketAction;
      private readonly IOpenOrderDetailsFromAlertNotificationHandleAction _openOrderDetailsFromAlertNotificationHandleAction;
      private readonly IOpenOverviewForMarketAction _openOverviewForMarketAction;

      private readonly IMvxNavigationService _navigationService;
      private readonly IUserRepository _userRepository;

      /// <summary>
      /// All five dependencies come in through the constructor, unlike the foreground handlers'
      /// Inject methods. A null argument is stored as is and surfaces only when its switch branch
      /// runs.
      /// </summary>
      public NotificationFromBackgroundAction(IOpenTransactionForMarketAction openTransactionForMarketAction,
                                             IOpenOrderDetailsFromAlertNotificationHandleAction openOrderDetailsFromAlertNotificationHandleAction,
                                             IOpenOverviewForMarketAction openOverviewForMarketAction,
                                             IMvxNavigationService navigationService,
                                             IUserRepository userRepository)
      {
         _openTransactionForMarketAction = openTransactionForMarketAction;
         _openOrderDetailsFromAlertNotificationHandleAction = openOrderDetailsFromAlertNotificationHandleAction;
         _openOverviewForMarketAction = openOverviewForMarketAction;

         _navigationService = navigationService;
         _userRepository = userRepository;
      }
      /// <summary>
      /// Hands the notification to the action for its kind: a price alert opens the trade ticket,
      /// an executed order the position details, any other the market overview.
      /// </summary>
      protected override Task Execute(PushPayload parameter, CancellationToken cancellationToken = default) =>
         parameter.Payload.Category switch
         {
            "PA" => _openTransactionForMarketAction.ExecuteGuarded(parameter.MarketId, cancellationToken),
            "OE" => _openOrderDetailsFromAlertNotificationHandleAction.ExecuteGuarded(parameter, cancellationToken),
            _ => _openOverviewForMarketAction.ExecuteGuarded(parameter.MarketId, cancellationToken)
         };

      /// <inheritdoc />
      protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
      {
         // Keeps this action's origin on the action itself.
         base.OnInvocationOriginAttached(invocationOrigin);
      }
   }
}
