/*
 * Opens the full-screen chart for the market held by the bound market-details object. A boolean
 * command parameter chooses the path. True navigates at once, and false first resets the chart
 * panels through the market chart service and then navigates. On both paths the page gets
 * DataContext.Market as its prepare parameters.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.MarketDetails.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.Analytics;
using FenvaRex.Domain;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;

namespace FenvaRex.Mobile.Core.Commands.MarketDetails
{
    public partial class NavigateToFullscreenChartCommandBuilder : AsyncGuardedDataContextCommandBuilder<IMarketDetailsPO, bool>, INavigateToFullscreenChartCommandBuilder
    {
        private readonly IMvxNavigationService _mvxNavigationService;
        private readonly IMarketChartService _marketChartService;
        
        public NavigateToFullscreenChartCommandBuilder
        (
            IMvxNavigationService mvxNavigationService,
            IMarketChartService marketChartService
        )
        {
            _mvxNavigationService = mvxNavigationService;
            _marketChartService = marketChartService;
        }

        /// <summary>
        /// No long-operation notification is asked for this navigation.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation { get; } = false;

        /// <summary>
        /// DataContext must be set, since its Market is read on both paths.
        /// </summary>
        private async Task PerformNavigateToFullscreenChartCommand(bool parameter, CancellationToken cancellationToken)
        {
            if (parameter)
            {
                await _mvxNavigationService.Navigate<FullscreenChartViewModel, IFullscreenChartPrepareParams>(DataContext.Market);
            }
            else
            {
                // The reset is awaited before navigating, so the full-screen page opens only after
                // the panels have been reset. The token goes only to the reset, and neither
                // navigation call receives it.
                await _marketChartService.ResetPanels(cancellationToken);
                await _mvxNavigationService.Navigate<FullscreenChartViewModel, IFullscreenChartPrepareParams>(DataContext.Market);
            }
        }
    }
}
