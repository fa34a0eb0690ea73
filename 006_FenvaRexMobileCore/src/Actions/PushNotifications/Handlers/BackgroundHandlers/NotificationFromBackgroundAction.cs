using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Logging;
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
      /// Each delegate covers one background destination: the trade ticket, the position details
      /// and the market overview.
      /// </summary>
      private readonly IOpenTransactionForMarketAction _openTransactionForMarketAction;
      private readonly IOpenOrderDetailsFromAlertNotificationHandleAction _openOrderDetailsFromAlertNotificationHandleAction;
      private readonly IOpenOverviewForMarketAction _openOverviewForMarketAction;

      /// <summary>
      /// The navigation service and the user repository are used around routing, for example for
      /// state before navigating.
      /// </summary>
      private readonly IMvxNavigationService _navigationService;
      private readonly IUserRepository _userRepository;

      /// <summary>
      /// The constructor only stores its dependencies. The three delegate actions are shared with
      /// the foreground handlers.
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
      /// <inheritdoc />
      protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
      {
         // Forwards this action's origin to navigation, so that pages opened from a tapped
         // background notification report it.
         _navigationService.Inject(invocationOrigin);
      }
   }
}
