using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.BackgroundHandlers
{
   /// <summary>
   /// Opens the market overview (market details) page for a market id. This is the background
   /// destination when the user has no trade or position target.
   /// </summary>
   public class OpenOverviewForMarketAction : GuardedAction<int>, IOpenOverviewForMarketAction
   {
      /// <summary>
      /// Resolves the market by id before navigating to its details.
      /// </summary>
      private readonly IMarketsRepository _marketsRepository;
      private readonly INavigateToMarketDetailsAction _navigateToMarketDetailsAction;
      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public OpenOverviewForMarketAction(IMarketsRepository marketsRepository, INavigateToMarketDetailsAction navigateToMarketDetailsAction)
      {
         _marketsRepository = marketsRepository;
         _navigateToMarketDetailsAction = navigateToMarketDetailsAction;
      }
   }
}
