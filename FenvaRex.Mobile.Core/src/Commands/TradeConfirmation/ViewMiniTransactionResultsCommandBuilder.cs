/*
 * Opens the portfolio from a transaction confirmation. It builds portfolio navigation parameters
 * from the confirmation's ResultsScreen value, so the portfolio starts on that results view.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation
{
    /// <summary>
    /// Bound to any transaction confirmation screen; ResultsScreen is read at the moment the
    /// command runs.
    /// </summary>
    public class ViewMiniTransactionResultsCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<ITransactionConfirmationViewModel>,
          IViewMiniTransactionResultsCommandBuilder
    {
        /// <summary>
        /// Plain MvvmCross navigation: the portfolio is pushed on top of the current stack, unlike
        /// the results command, which pops to the root first.
        /// </summary>
        private readonly IMvxNavigationService _navigationService;
        
        public ViewMiniTransactionResultsCommandBuilder(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Opens the portfolio on the screen that shows the confirmed transaction's results.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            _navigationService.Navigate<ViewModels.Portfolio.PortfolioViewModel, NavigationParams.Interfaces.IPortfolioPrepareParams>(
                new NavigationParams.PortfolioPrepareParams(DataContext.ResultsScreen), cancellationToken: cancellationToken);
    }
}
