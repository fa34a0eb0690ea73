using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Logging;
using JetBrains.Annotations;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers
{
   /// <summary>
   /// Handles the order-executed alert by opening position details. It takes the whole PushPayload
   /// rather than an id, unlike the market actions, which take an int.
   /// </summary>
   public class OpenOrderDetailsFromAlertNotificationHandleAction
      : GuardedAction<PushPayload>, IOpenOrderDetailsFromAlertNotificationHandleAction
   {
      /// <summary>
      /// The aggregate factory and the repositories are held so that the position named in the
      /// payload can be built before navigating. Nothing in this file reads them.
      /// </summary>
      private readonly IPositionsAggregateFactory _positionsAggregateFactory;

      /// <summary>
      /// Navigation carries the invocation origin this action was started from. See
      /// OnInvocationOriginAttached.
      /// </summary>
      private readonly IMvxNavigationService _navigationService;
      private readonly IPositionsRepository _positionsRepository;
      private readonly INavigateToPositionDetailsAction _navigateToPositionDetailsAction;
      
      /// <summary>
      /// The constructor only stores its dependencies and does no work. Every collaborator is
      /// supplied by the container.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public OpenOrderDetailsFromAlertNotificationHandleAction(INavigateToPositionDetailsAction navigateToPositionDetailsAction, 
                                                               IMvxNavigationService navigationService, 
                                                               IPositionsRepository positionsRepository, 
                                                               IPositionsAggregateFactory positionsAggregateFactory)
      {    
         _navigateToPositionDetailsAction = navigateToPositionDetailsAction;
         _navigationService = navigationService;
         _positionsRepository = positionsRepository;
         _positionsAggregateFactory = positionsAggregateFactory;
      }
      
      /// <inheritdoc />
      [SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")]
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
      {
         // Passes this action's origin on to the navigation service when the origin is attached.
         // Navigation started here then reports the same origin as the alert that caused it.
         _navigationService.Inject(invocationOrigin);
      }
   }
}
