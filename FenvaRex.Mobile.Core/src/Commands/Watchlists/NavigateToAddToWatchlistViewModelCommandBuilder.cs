/*
 * A command builder whose command takes a market row and navigates to
 * AddMarketToWatchlistsViewModel through MvvmCross, passing the row as the navigation parameter.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Watchlists.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using MvvmCross.Navigation;
using SOLRIRO.Watchlists.Application.ViewModels;

namespace FenvaRex.Mobile.Core.Commands.Watchlists
{
    /// <summary>
    /// Opens AddMarketToWatchlistsViewModel for the market row it is given.
    /// </summary>
    public class NavigateToAddToWatchlistViewModelCommandBuilder : AsyncGuardedCommandBuilder<IMarketPO>, INavigateToAddToWatchlistViewModelCommandBuilder
    {
        private readonly IMvxNavigationService _navigationService;

        public NavigateToAddToWatchlistViewModelCommandBuilder(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// False opts this command out of the base class's long-operation notification.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        /// <summary>
        /// The cancellation token is forwarded to Navigate, and the task Navigate returns is the
        /// command's own task.
        /// </summary>
        protected override Task ExecuteCommandAction(IMarketPO parameter, CancellationToken cancellationToken = default) =>
            _navigationService.Navigate<AddMarketToWatchlistsViewModel, IMarketPO>(parameter, cancellationToken: cancellationToken);
    }
}
