/*
 * Rows are built once, in InitializeViewModel. Ticking a row only changes its IsSelected until
 * Save runs; Save reads the service again and sends only the differences for the market whose id
 * came as the navigation parameter. A new watchlist, by contrast, is written to the service
 * straight away.
 */
using System;
using System.Linq;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using SOLRIRO.Watchlists.Application.PresentationObjects;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;
using SOLRIRO.Watchlists.Application.Services;

namespace SOLRIRO.Watchlists.Application.ViewModels
{
    /// <summary>
    /// Opened from a market row: the user's watchlists, each ticked when the market is on it.
    /// Saving puts the market on the ticked ones and takes it off the others; a new watchlist is
    /// created with the market on it.
    /// </summary>
    public class AddMarketToWatchlistsViewModel : ViewModelBase<IMarketPO>
    {
        private readonly IWatchlistsService _watchlistsService;
        /// <summary>
        /// Read by SaveCommand's can-execute check. It is true from the start of Save until its
        /// loop ends, even if the loop throws.
        /// </summary>
        private bool _saveIsInProgress;

        public AddMarketToWatchlistsViewModel(IWatchlistsService watchlistsService)
        {
            _watchlistsService = watchlistsService;

            SaveCommand = new MvxAsyncCommand(Save, () => !SaveIsInProgress);
            NewWatchlistCommand = new MvxAsyncCommand(NewWatchlist);
        }

        /// <summary>
        /// The name prompt of a new watchlist was cancelled or refused.
        /// </summary>
        public event EventHandler NewWatchlistPromptFailed;

        public string MarketName => NavigationParameter?.Name;

        public ICiObservableCollection<IWatchlistPO> Watchlists { get; } = new CiObservableCollection<IWatchlistPO>();

        public bool SaveIsInProgress { get => _saveIsInProgress; private set => SetProperty(ref _saveIsInProgress, value); }

        public IMvxAsyncCommand SaveCommand { get; }

        public IMvxAsyncCommand NewWatchlistCommand { get; }

        protected override async Task InitializeViewModel()
        {
            foreach (var watchlist in await _watchlistsService.GetWatchlists())
                Watchlists.Add(new WatchlistPO(watchlist.Id, watchlist.Name) { IsSelected = watchlist.MarketIds.Contains(NavigationParameter.Id) });
        }

        private async Task NewWatchlist()
        {
            var name = await WatchlistNameInputPromptViewModel.AskForName(NavigationService, LocalizationProvider, null);
            // AskForName gives null for anything but a submitted name, and then nothing is
            // created.
            if (name == null)
            {
                NewWatchlistPromptFailed?.Invoke(this, EventArgs.Empty);
                return;
            }

            var watchlist = await _watchlistsService.CreateWatchlist(name);
            // The market goes on the new watchlist here rather than in Save, so it stays there
            // even if the screen is left without saving; the row is added ticked to match.
            await _watchlistsService.AddMarket(watchlist.Id, NavigationParameter.Id);
            Watchlists.Add(new WatchlistPO(watchlist.Id, watchlist.Name) { IsSelected = true });
        }

        private async Task Save()
        {
            SaveIsInProgress = true;
            try
            {
                // Comparing with the service's current state sends only real differences. A ticked
                // row whose watchlist lacks the market adds it, an unticked row whose watchlist
                // holds it removes it, and unchanged rows send nothing.
                var watchlists = await _watchlistsService.GetWatchlists();
                foreach (var po in Watchlists)
                {
                    // Single throws when a row's watchlist is no longer in the service.
                    var isOn = watchlists.Single(w => w.Id == po.Id).MarketIds.Contains(NavigationParameter.Id);
                    if (po.IsSelected && !isOn)
                        await _watchlistsService.AddMarket(po.Id, NavigationParameter.Id);
                    else if (!po.IsSelected && isOn)
                        await _watchlistsService.RemoveMarket(po.Id, NavigationParameter.Id);
                }
            }
            finally
            {
                SaveIsInProgress = false;
            }

            // Reached only when the loop finishes; an exception leaves the screen open after
            // SaveIsInProgress is reset.
            await NavigationService.Close(this);
        }
    }
}
