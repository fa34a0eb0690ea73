/*
 * Opens a market's overview screen. The market chart service first resets its panels, and only
 * after that finishes does MvvmCross navigate to the overview view model, with the market wrapped
 * as its prepare parameters. Both steps use the same cancellation token.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using MvvmCross.Navigation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class NavigateToMarketDetailsAction : GuardedAction<INavigateToMarketDetailsParam>, INavigateToMarketDetailsAction
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IMarketChartService _marketChartService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateToMarketDetailsAction(IMvxNavigationService navigationService,
                                             IMarketChartService marketChartService)
        {
            _navigationService = navigationService;
            _marketChartService = marketChartService;
        }

        /// <summary>
        /// The chart panels are reset first, so the overview opens with the default chart.
        /// </summary>
        protected override async Task Execute(INavigateToMarketDetailsParam parameter, CancellationToken cancellationToken = default)
        {
            await _marketChartService.ResetPanels(cancellationToken);
            // MvvmCross passes the MarketOverviewPrepareParams to the overview view model's
            // Prepare, so the market reaches that view model inside this object.
            await _navigationService.Navigate<ViewModels.MarketDetails.MarketOverviewViewModel, IMarketOverviewPrepareParams>(new NavigationParams.MarketOverviewPrepareParams(parameter.Market), cancellationToken: cancellationToken);
        }
    }
}
