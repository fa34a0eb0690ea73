using FenvaRex.Mobile.Core.Actions.Base;
using MvvmCross.Navigation;
using SOLRIRO.Watchlists.Application.ViewModels;
using SOLRIRO.Watchlists.Contracts.Actions;

namespace SOLRIRO.Watchlists.Application.Actions
{
    /// <summary>
    /// Takes no parameter; it only needs the navigation service to open the watchlists tab.
    /// </summary>
    public class NavigateToWatchlistsAction : GuardedAction, INavigateToWatchlistsAction
    {
        private readonly IMvxNavigationService _navigationService;

        public NavigateToWatchlistsAction(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        protected override Task Execute(CancellationToken cancellationToken = default) =>
            _navigationService.Navigate<WatchlistsCollectionViewModel>(cancellationToken: cancellationToken);
    }
}
