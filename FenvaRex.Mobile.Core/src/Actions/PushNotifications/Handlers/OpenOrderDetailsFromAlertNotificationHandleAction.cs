using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications;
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
      /// payload can be built before navigating.
      /// </summary>
      private readonly IPositionsAggregateFactory _positionsAggregateFactory;

      /// <summary>
      /// Held for navigation; the origin stays on the action (see OnInvocationOriginAttached).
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

      /// <summary>
      /// Loads the position the executed order opened and shows its details.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override async Task Execute(PushPayload parameter, CancellationToken cancellationToken = default)
      {
         var position = await _positionsRepository.GetPosition(parameter.OrderId, cancellationToken);
         var positionsAggregate = _positionsAggregateFactory.Create(new List<IPosition> { position });
         await _navigateToPositionDetailsAction.ExecuteGuarded(new PositionDetailsPayload(positionsAggregate, false), cancellationToken);
      }
      
      /// <inheritdoc />
      [SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")]
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
      {
         // Keeps this action's origin on the action itself (this tree's navigation service takes
         // no origin).
         base.OnInvocationOriginAttached(invocationOrigin);
      }
   }
}
