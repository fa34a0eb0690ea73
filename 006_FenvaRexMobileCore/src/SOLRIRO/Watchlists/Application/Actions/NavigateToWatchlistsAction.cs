using FenvaRex.Mobile.Core.Actions.Base;
using MvvmCross.Navigation;
using SOLRIRO.Watchlists.Application.ViewModels;
using SOLRIRO.Watchlists.Contracts.Actions;

namespace SOLRIRO.Watchlists.Application.Actions
{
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
