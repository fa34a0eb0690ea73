/*
 * Opens the markets search-and-browse screen through MvvmCross navigation, passing no navigation
 * parameter.
 */
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Navigation;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// Takes no parameter; it only needs the navigation service to open search and browse.
    /// </summary>
    public class NavigateToMarketsSearchAndBrowseAction : GuardedAction, INavigateToMarketsSearchAndBrowseAction
    {
        private readonly IMvxNavigationService _navigationService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigateToMarketsSearchAndBrowseAction(
            IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Only the view model type is given, so the screen gets no prepare data; the token lets
        /// the caller cancel the navigation.
        /// </summary>
        protected override Task Execute(CancellationToken cancellationToken = default) =>
            _navigationService.Navigate<MarketsSearchAndBrowseViewModel>(cancellationToken: cancellationToken);
    }
}
