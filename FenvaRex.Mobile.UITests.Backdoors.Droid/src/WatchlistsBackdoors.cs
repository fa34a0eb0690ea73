/*
 * Returns the formatted name of the last market in the selected watchlist, loading
 * WatchlistsCollectionViewModel through MvvmCross's IMvxViewModelLoader with no parameters or
 * saved state.
 */
using System.Linq;
using FenvaRex.Mobile.UITests.Backdoors.Common;
using FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces;
using FenvaRex.Mobile.UITests.Backdoors.Common.Models;
using MvvmCross;
using MvvmCross.ViewModels;
using SOLRIRO.Watchlists.Application.ViewModels;

namespace FenvaRex.Mobile.UITests.Backdoors.Droid
{
    public class WatchlistsBackdoors : BackdoorsBase, IWatchlistsBackdoors
    {
        public string GetMarketNameOfLastItem() => ResultHandler.Invoke(() =>
        {
            var viewModelRequest = new MvxViewModelRequest<WatchlistsCollectionViewModel>();
            var watchlistsCollectionViewModel = (Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(viewModelRequest, null, null) as WatchlistsCollectionViewModel);
            var markets = watchlistsCollectionViewModel.SelectedCollectionItem.Markets;
            // Sorting by DisplayOrder ascending makes the last item the one with the highest
            // order: orders 0, 1 and 2 pick the market with 2. An empty list gives null.
            var watchlistMarketPo = markets.ToList().OrderBy(m => m.DisplayOrder).LastOrDefault();
            return watchlistMarketPo.NameFormatted.FullText;
        });
    }
}
