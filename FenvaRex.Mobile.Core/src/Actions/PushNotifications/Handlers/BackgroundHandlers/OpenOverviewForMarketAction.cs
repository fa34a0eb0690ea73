/*
 * Opens the market details screen for a market id. The market is fetched from the repository, then
 * wrapped in a NavigateToMarketDetailsParam and passed to the navigation action. Both awaits get
 * the same cancellation token.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using JetBrains.Annotations;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers
{
   public class OpenOverviewForMarketAction : GuardedAction<int>, IOpenOverviewForMarketAction
   {
      /// <summary>
      /// Both collaborators come only from the constructor and, being readonly, are never replaced
      /// afterwards.
      /// </summary>
      private readonly IMarketsRepository _marketsRepository;
      private readonly INavigateToMarketDetailsAction _navigateToMarketDetailsAction;
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public OpenOverviewForMarketAction(IMarketsRepository marketsRepository, INavigateToMarketDetailsAction navigateToMarketDetailsAction)
      {
         _marketsRepository = marketsRepository;
         _navigateToMarketDetailsAction = navigateToMarketDetailsAction;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      protected override async Task Execute(int parameter, CancellationToken cancellationToken = default)
      {
         // Navigation must wait for this lookup because the param wraps the loaded market;
         // whatever GetMarketById returns is passed on as is, and if it throws, navigation never
         // starts.
         var market = await _marketsRepository.GetMarketById(parameter, cancellationToken);
         await _navigateToMarketDetailsAction.ExecuteGuarded(new NavigateToMarketDetailsParam(market), cancellationToken);
      }
   }
}
