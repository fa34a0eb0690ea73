/*
 * The rows mirror the service's watchlists and are built once, in InitializeViewModel, then kept
 * in step by hand. Each command first changes the service and only then the rows, so a service
 * call that throws leaves the rows as they were. The rows are not read back after a change; they
 * stay correct because each change is applied the same way to both.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using SOLRIRO.Watchlists.Application.PresentationObjects;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;
using SOLRIRO.Watchlists.Application.Services;

namespace SOLRIRO.Watchlists.Application.ViewModels
{
    /// <summary>
    /// The user's watchlists in their order: create, rename, delete and reorder them.
    /// </summary>
    [Title("ManageWatchlistsTitle")]
    public class ManageWatchlistsViewModel : ViewModelBase
    {
        private readonly IWatchlistsService _watchlistsService;

        public ManageWatchlistsViewModel(IWatchlistsService watchlistsService)
        {
            _watchlistsService = watchlistsService;

            CreateWatchlistCommand = new MvxAsyncCommand(CreateWatchlist);
            RenameWatchlistCommand = new MvxAsyncCommand<IWatchlistPO>(RenameWatchlist);
            DeleteWatchlistCommand = new MvxAsyncCommand<IWatchlistPO>(DeleteWatchlist);
            ReorderWatchlistsCommand = new MvxAsyncCommand<ListItemMoveIndices>(ReorderWatchlists);
        }

        public ICiObservableCollection<IWatchlistPO> CollectionItems { get; } = new CiObservableCollection<IWatchlistPO>();

        public IMvxAsyncCommand CreateWatchlistCommand { get; }

        public IMvxAsyncCommand<IWatchlistPO> RenameWatchlistCommand { get; }

        public IMvxAsyncCommand<IWatchlistPO> DeleteWatchlistCommand { get; }

        public IMvxAsyncCommand<ListItemMoveIndices> ReorderWatchlistsCommand { get; }

        protected override Task InitializeViewModel() => Reload();

        private async Task Reload()
        {
            var watchlists = await _watchlistsService.GetWatchlists();
            CollectionItems.Clear();
            foreach (var watchlist in watchlists)
                CollectionItems.Add(new WatchlistPO(watchlist.Id, watchlist.Name));
        }

        private async Task CreateWatchlist()
        {
            var name = await WatchlistNameInputPromptViewModel.AskForName(NavigationService, LocalizationProvider, null);
            if (name == null)
                return;
            var watchlist = await _watchlistsService.CreateWatchlist(name);
            // The row is appended at the end, where CreateWatchlist also adds the watchlist in the
            // service.
            CollectionItems.Add(new WatchlistPO(watchlist.Id, watchlist.Name));
        }

        private async Task RenameWatchlist(IWatchlistPO watchlist)
        {
            // The current name becomes the prompt's Prompt, which the prompt leaves out of its
            // duplicate check, so keeping the same name is accepted.
            var name = await WatchlistNameInputPromptViewModel.AskForName(NavigationService, LocalizationProvider, watchlist.Name);
            if (name == null)
                return;
            await _watchlistsService.RenameWatchlist(watchlist.Id, name);
            // On a WatchlistPO, Name raises a change notification, so the row's label updates
            // without a reload.
            watchlist.Name = name;
        }

        private async Task DeleteWatchlist(IWatchlistPO watchlist)
        {
            // The service publishes a message for each market the watchlist held.
            await _watchlistsService.DeleteWatchlist(watchlist.Id);
            CollectionItems.Remove(watchlist);
        }

        private async Task ReorderWatchlists(ListItemMoveIndices indices)
        {
            // The same indices go to the service and to the rows, which agree only while both
            // lists are in the same order.
            await _watchlistsService.MoveWatchlist(indices.FromIndex, indices.ToIndex);
            CollectionItems.Move(indices.FromIndex, indices.ToIndex);
        }
    }
}
