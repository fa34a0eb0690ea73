/*
 * Handles a market picked from search results: its domain market is wrapped in a market details
 * navigation parameter and passed, with the same cancellation token, to the guarded run of the
 * market details navigation action. The action also turns off the base's long-operation
 * notification for itself.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.NavigationParams;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class MarketSelectedFromSearchAction : GuardedAction<IMarketPO>, IMarketSelectedFromSearchAction
    {
        private readonly IRecentMarketSearchesService _recentMarketSearchesService;
        /// <summary>
        /// It receives the picked market's domain model, not the presentation object that the
        /// search list holds.
        /// </summary>
        private readonly INavigateToMarketDetailsAction _navigateToMarketDetailsAction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketSelectedFromSearchAction(IRecentMarketSearchesService recentMarketSearchesService,
                                              INavigateToMarketDetailsAction navigateToMarketDetailsAction)
        {
            _recentMarketSearchesService = recentMarketSearchesService;
            _navigateToMarketDetailsAction = navigateToMarketDetailsAction;
        }

        /// <summary>
        /// Opens the picked market's details (the search view model has already recorded it among
        /// the recent searches).
        /// </summary>
        protected override Task Execute(IMarketPO parameter, CancellationToken cancellationToken = default) =>
            _navigateToMarketDetailsAction.ExecuteGuarded(new NavigateToMarketDetailsParam(parameter.Market), cancellationToken);

        /// <summary>
        /// Returning false switches off the base's long-operation notification flag for this
        /// action.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }
    }
}
