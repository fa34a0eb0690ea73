/*
 * Leaves a results screen for the portfolio. It wraps the data context's ResultsScreen value in
 * portfolio navigation parameters and hands them to an action that pops the navigation stack to
 * its root before opening the portfolio. The action is run through its guarded entry point, and
 * the command's cancellation token is passed on.
 */
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using FenvaRex.Domain.Models.Enums;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation
{
    /// <summary>
    /// Bound to a results screen view model, whose ResultsScreen value picks the portfolio view
    /// shown.
    /// </summary>
    public class ViewTransactionResultsCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IResultsScreenViewModel>, IViewTransactionResultsCommandBuilder
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly INavigationInformationService _navigationInformationService;
        private readonly IMvxViewModelLoader _viewModelLoader;
        private readonly IDeviceInfoService _deviceInfoService;
        /// <summary>
        /// The only path this command uses to leave the screen. It is typed to the portfolio view
        /// model and its prepare parameters, so only a portfolio destination can be requested
        /// through it, and screens stacked above the root are cleared before that destination
        /// appears.
        /// </summary>
        private readonly IPopToRootAndNavigateToViewModelAction<PortfolioViewModel, IPortfolioPrepareParams> _popToRootAndNavigateToPortfolioAction;

        public ViewTransactionResultsCommandBuilder(
            IMvxNavigationService navigationService,
            INavigationInformationService navigationInformationService,
            IMvxViewModelLoader viewModelLoader,
            IDeviceInfoService deviceInfoService,
            IPopToRootAndNavigateToViewModelAction<PortfolioViewModel, IPortfolioPrepareParams> popToRootAndNavigateToPortfolioAction)
        {
            _popToRootAndNavigateToPortfolioAction = popToRootAndNavigateToPortfolioAction;
            _navigationService = navigationService;
            _navigationInformationService = navigationInformationService;
            _viewModelLoader = viewModelLoader;
            _deviceInfoService = deviceInfoService;
        }

        /// <summary>
        /// Closes the screens over the root (the confirmation and its ticket) and opens the portfolio on the screen that shows
        /// the data context's results.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            _popToRootAndNavigateToPortfolioAction.ExecuteGuarded(new PortfolioPrepareParams(DataContext.ResultsScreen), cancellationToken);
    }
}
