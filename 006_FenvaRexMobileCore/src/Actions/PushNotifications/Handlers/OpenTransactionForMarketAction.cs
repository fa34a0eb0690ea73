using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers
{
   /// <summary>
   /// Opens the trade ticket for one market. The int argument is the market's identifier, as used
   /// by both the foreground price alert and the background handler.
   /// </summary>
   public class OpenTransactionForMarketAction : GuardedAction<int>, IOpenTransactionForMarketAction
   {
      /// <summary>
      /// The repository resolves the market from its id before the ticket is opened.
      /// </summary>
      private readonly IMarketsRepository _marketsRepository;
// The trade ticket screens (NavigateToTradeTicketAction, INavigateToTradeTicketParams) are not built yet.
#if NAVIGATION_TARGETS_BUILT
      private readonly INavigateToTradeTicketAction _navigateToTradeTicketAction;
#endif

      [MethodImpl(MethodImplOptions.NoInlining)]
      public OpenTransactionForMarketAction(IMarketsRepository marketsRepository
#if NAVIGATION_TARGETS_BUILT
         , INavigateToTradeTicketAction navigateToTradeTicketAction
#endif
         )
      {
         _marketsRepository = marketsRepository;
#if NAVIGATION_TARGETS_BUILT
         _navigateToTradeTicketAction = navigateToTradeTicketAction;
#endif
      }

      /// <summary>
      /// Loads the market and opens its trade ticket.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override async Task Execute(int parameter, CancellationToken cancellationToken = default)
      {
         var market = await _marketsRepository.GetMarketById(parameter, cancellationToken);
#if NAVIGATION_TARGETS_BUILT
         await _navigateToTradeTicketAction.ExecuteGuarded(new NavigateToTradeTicketParams(market), cancellationToken);
#endif
      }
   }
}
