/*
 * Opens the trade ticket for a market id. The market is loaded from the repository and wrapped in
 * NavigateToTradeTicketParams for the trade-ticket action, with the same cancellation token on
 * both awaits. The foreground price-alert handler and the background "PA" branch both reach it
 * with the payload's MarketId.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers
{
   public class OpenTransactionForMarketAction : GuardedAction<int>, IOpenTransactionForMarketAction
   {
      private readonly IMarketsRepository _marketsRepository;
      private readonly INavigateToTradeTicketAction _navigateToTradeTicketAction;

      [MethodImpl(MethodImplOptions.NoInlining)]
      public OpenTransactionForMarketAction(IMarketsRepository marketsRepository
         , INavigateToTradeTicketAction navigateToTradeTicketAction
         )
      {
         _marketsRepository = marketsRepository;
         _navigateToTradeTicketAction = navigateToTradeTicketAction;
      }

      /// <summary>
      /// Loads the market and opens its trade ticket.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override async Task Execute(int parameter, CancellationToken cancellationToken = default)
      {
         // The params carry the loaded market, so navigation must wait for this lookup; if it
         // throws, the trade-ticket action is never called.
         var market = await _marketsRepository.GetMarketById(parameter, cancellationToken);
         await _navigateToTradeTicketAction.ExecuteGuarded(new NavigateToTradeTicketParams(market), cancellationToken);
      }
   }
}
