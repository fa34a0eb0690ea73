/*
 * Reload rebuilds everything shown; it runs on every ViewResume and after most edit-menu choices.
 * It reads the watchlists, fetches all their markets in one repository call, reads the quick
 * trading preference, then replaces every row and reselects by id. A semaphore keeps two reloads
 * from interleaving. Only the selected watchlist's market rows are subscribed, and only between
 * ViewResume and ViewPause. The SelectedCollectionItem setter, ViewPause and ReloadWatchlists keep
 * this by unsubscribing the old rows before any change.
 */
using FenvaRex.Mobile.Core;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Watchlists.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Watchlist;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using SOLRIRO.Watchlists.Application.Models;
using SOLRIRO.Watchlists.Application.PresentationObjects;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;
using SOLRIRO.Watchlists.Application.Services;

namespace SOLRIRO.Watchlists.Application.ViewModels
{
    /// <summary>
    /// The shell's watchlists tab: the user's watchlists as tabs, the selected one's markets with
    /// their live prices (subscribed while the tab is shown), and the edit menu (create, rename,
    /// edit markets, manage watchlists, quick trading). The lists are read again each time the tab
    /// shows, and while it shows when a market goes on or off a watchlist.
    /// </summary>
    [Title("WatchlistsTitle")]
    public class WatchlistsCollectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Ids of the edit menu's options; the chosen option's Id comes back from the action sheet
        /// and picks the case in EditWatchlists.
        /// </summary>
        private const int CreateOption = 0;
        private const int RenameOption = 1;
        private const int EditMarketsOption = 2;
        private const int ManageOption = 3;
        private const int QuickTradingOption = 4;

        private readonly IWatchlistsService _watchlistsService;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly INavigateToMarketsSearchAndBrowseAction _navigateToMarketsSearchAndBrowseAction;
        private readonly INavigateToAddToWatchlistViewModelCommandBuilder _navigateToAddToWatchlistViewModelCommandBuilder;
        private readonly MarketOnWatchlistChangedMessageObserver _marketOnWatchlistChangedMessageObserver;
        /// <summary>
        /// Lets only one Reload rebuild the rows at a time, as when the tab resumes while an
        /// earlier reload still runs.
        /// </summary>
        private readonly SemaphoreSlim _reloading = new SemaphoreSlim(1, 1);
        private IWatchlistPO _selectedCollectionItem;
        private bool _isInEditState;
        private bool _isInQuickTradeState;
        /// <summary>
        /// True between ViewResume and ViewPause; a newly selected watchlist's markets are
        /// subscribed only while it is true.
        /// </summary>
        private bool _shown;
        /// <summary>
        /// Built on the first CreatePO call and then shared by every market row.
        /// </summary>
        private IMvxAsyncCommand<IMarketPO> _addToWatchlistCommand;

        public WatchlistsCollectionViewModel(
            IWatchlistsService watchlistsService,
            IMarketsRepository marketsRepository,
            IClientPreferencesRepository clientPreferencesRepository,
            INavigateToMarketsSearchAndBrowseAction navigateToMarketsSearchAndBrowseAction,
            INavigateToTradeTicketAction navigateToTradeTicketAction,
            INavigateToAddToWatchlistViewModelCommandBuilder navigateToAddToWatchlistViewModelCommandBuilder,
            IRequestQuickTradeAction requestQuickTradeAction)
        {
            _watchlistsService = watchlistsService;
            _marketsRepository = marketsRepository;
            _clientPreferencesRepository = clientPreferencesRepository;
            _navigateToMarketsSearchAndBrowseAction = navigateToMarketsSearchAndBrowseAction;
            _navigateToAddToWatchlistViewModelCommandBuilder = navigateToAddToWatchlistViewModelCommandBuilder;
            // The observer is given this view model; it is started on each ViewResume and stopped
            // in ViewDestroy.
            _marketOnWatchlistChangedMessageObserver = new MarketOnWatchlistChangedMessageObserver(this);

            ViewMarketsCommand = new MvxAsyncCommand(() => _navigateToMarketsSearchAndBrowseAction.ExecuteGuarded());
            EditWatchlistsCommand = new MvxAsyncCommand(EditWatchlists);
            ReorderMarketCommand = new MvxAsyncCommand<ListItemMoveIndices>(ReorderMarket);
            DeleteMarketCommand = new MvxAsyncCommand<WatchlistMarketPO>(DeleteMarket);
            // In the quick trade state the market row is attached as the action's data context
            // before it runs; both paths pass the same trade ticket parameters.
            NavigateToTradeCommand = new MvxAsyncCommand<IMarketPO>(market => IsInQuickTradeState
                ? requestQuickTradeAction.AttachDataContext(market).ExecuteGuarded(new NavigateToTradeTicketParams(market.Market))
                : navigateToTradeTicketAction.ExecuteGuarded(new NavigateToTradeTicketParams(market.Market)));
        }

        #region Properties
        public ICiObservableCollection<IWatchlistPO> CollectionItems { get; } = new CiObservableCollection<IWatchlistPO>();

        /// <summary>
        /// The watchlist whose markets are shown; only its markets follow their prices.
        /// </summary>
        public IWatchlistPO SelectedCollectionItem
        {
            get => _selectedCollectionItem;
            set
            {
                // Null and the current value are ignored, so clearing the selection needs the
                // field set directly, as ReloadWatchlists does.
                if (value == null || value == _selectedCollectionItem)
                    return;
                // The old rows are unsubscribed before the switch; the new rows get Subscribe when
                // the tab is shown, else Unsubscribe.
                Follow(_selectedCollectionItem, false);
                _selectedCollectionItem = value;
                Follow(_selectedCollectionItem, _shown);
                RaisePropertyChanged();
                // The visibility flags depend on the selection, so they are raised again with it.
                RaiseStateChanged();
            }
        }

        public bool IsNoWatchlistInfoVisible => CollectionItems.Count == 0;

        /// <summary>
        /// With no selection the lifted comparison is null &gt; 0, which is false.
        /// </summary>
        public bool CurrentWatchlistHasMarkets => SelectedCollectionItem?.Markets.Count > 0;

        /// <summary>
        /// True only for a selected watchlist with no rows; with no watchlist at all,
        /// IsNoWatchlistInfoVisible applies instead.
        /// </summary>
        public bool IsEmptyWatchlistInfoVisible => SelectedCollectionItem != null && !CurrentWatchlistHasMarkets;

        public bool IsInEditState { get => _isInEditState; private set => SetProperty(ref _isInEditState, value); }

        public bool IsInQuickTradeState { get => _isInQuickTradeState; private set => SetProperty(ref _isInQuickTradeState, value); }

        /// <summary>
        /// Raised when the selected watchlist shows markets, for the screen's guided tour.
        /// </summary>
        public ICiInteraction ShowSpotlightIfNeededInteraction { get; } = new CiInteraction();

        public IMvxAsyncCommand ViewMarketsCommand { get; }

        public IMvxAsyncCommand EditWatchlistsCommand { get; }

        public IMvxAsyncCommand<ListItemMoveIndices> ReorderMarketCommand { get; }

        public IMvxAsyncCommand<WatchlistMarketPO> DeleteMarketCommand { get; }

        /// <summary>
        /// A market row opens the trade ticket on its market; in the quick trade state it asks for a quick trade.
        /// </summary>
        public IMvxAsyncCommand<IMarketPO> NavigateToTradeCommand { get; }
        #endregion

        #region Lifecycle
        /// <summary>
        /// async void: the view gets no task back, so a failed read goes to the exception guard.
        /// </summary>
        public override async void ViewResume()
        {
            base.ViewResume();
            // Set before Reload so that the selection made during the reload subscribes its rows.
            _shown = true;
            _marketOnWatchlistChangedMessageObserver.Start(Messenger);
            try
            {
                await Reload();
            }
            catch (Exception exception)
            {
                ExceptionGuard.Report(exception);
            }
        }

        public override void ViewPause()
        {
            _shown = false;
            // Unsubscribes the selected watchlist's rows, the only ones Follow subscribes.
            Follow(_selectedCollectionItem, false);
            base.ViewPause();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The observer is stopped only here, when the view is destroyed, not on pause.
            _marketOnWatchlistChangedMessageObserver.Stop();
            base.ViewDestroy(viewFinishing);
        }
        #endregion

        /// <summary>
        /// Reads the watchlists and their markets again, keeping the selected watchlist when it is
        /// still there (else the first).
        /// </summary>
        public async Task Reload()
        {
            // A caller waits for a running reload instead of skipping it, so each reload runs in
            // full after the one before.
            await _reloading.WaitAsync();
            try
            {
                await ReloadWatchlists();
            }
            finally
            {
                _reloading.Release();
            }

            // Checked after the semaphore is released, on the rows this reload built.
            if (CurrentWatchlistHasMarkets)
                ShowSpotlightIfNeededInteraction.Raise();
        }

        private async Task ReloadWatchlists()
        {
            var watchlists = await _watchlistsService.GetWatchlists();
            // Distinct fetches a market on several watchlists once; with no ids at all, the
            // repository is not called.
            var marketIds = watchlists.SelectMany(w => w.MarketIds).Distinct().ToList();
            var markets = marketIds.Count == 0
                ? new Dictionary<int, IMarket>()
                : (await _marketsRepository.GetMarketsByIds(marketIds)).GetMarkets().ToDictionary(m => m.Id);
            // A missing preference counts as off.
            IsInQuickTradeState = (await _clientPreferencesRepository.Get<bool>(ClientPreferencesKeys.QuickTradingEnabled))?.Value == true;

            // The old selection is kept as an id, since every row object is replaced below.
            var selectedId = _selectedCollectionItem?.Id;
            // The old rows are unsubscribed and the field is cleared directly, because the setter
            // ignores null and these rows are about to go.
            Follow(_selectedCollectionItem, false);
            _selectedCollectionItem = null;
            CollectionItems.Clear();
            foreach (var watchlist in watchlists)
                CollectionItems.Add(CreatePO(watchlist, markets));

            // With tabs 3 and 7 and 7 selected, 7 is reselected; if 7 was deleted, the first tab,
            // 3, is taken.
            SelectedCollectionItem = CollectionItems.FirstOrDefault(w => w.Id == selectedId) ?? CollectionItems.FirstOrDefault();
            // With no watchlists the setter returned early on null, so the notifications it would
            // raise are sent here.
            if (SelectedCollectionItem == null)
            {
                RaisePropertyChanged(nameof(SelectedCollectionItem));
                RaiseStateChanged();
            }
        }

        private WatchlistPO CreatePO(Watchlist watchlist, IDictionary<int, IMarket> markets)
        {
            var po = new WatchlistPO(watchlist.Id, watchlist.Name);
            _addToWatchlistCommand ??= _navigateToAddToWatchlistViewModelCommandBuilder.BuildCommand();
            // Markets the repository did not return are left out, and the rest keep the
            // watchlist's order.
            foreach (var marketId in watchlist.MarketIds.Where(markets.ContainsKey))
                po.Markets.Add(new WatchlistMarketPO(markets[marketId]) { AddToWatchlistCommand = _addToWatchlistCommand, OnWatchlist = true });
            return po;
        }

        private static void Follow(IWatchlistPO watchlist, bool subscribe)
        {
            // A null watchlist gives no markets, so callers need no null check.
            foreach (var market in watchlist?.Markets ?? Enumerable.Empty<WatchlistMarketPO>())
            {
                if (subscribe)
                    market.Subscribe();
                else
                    market.Unsubscribe();
            }
        }

        private void RaiseStateChanged()
        {
            RaisePropertyChanged(nameof(IsNoWatchlistInfoVisible));
            RaisePropertyChanged(nameof(CurrentWatchlistHasMarkets));
            RaisePropertyChanged(nameof(IsEmptyWatchlistInfoVisible));
        }

        private async Task ReorderMarket(ListItemMoveIndices indices)
        {
            await _watchlistsService.MoveMarket(SelectedCollectionItem.Id, indices.FromIndex, indices.ToIndex);
            // The same indices move the stored market ids and the rows.
            SelectedCollectionItem.Markets.Move(indices.FromIndex, indices.ToIndex);
        }

        private async Task DeleteMarket(WatchlistMarketPO market)
        {
            await _watchlistsService.RemoveMarket(SelectedCollectionItem.Id, market.MarketId);
            // Unsubscribed before removal, since Follow reaches only rows still in the list.
            market.Unsubscribe();
            SelectedCollectionItem.Markets.Remove(market);
            // Removing the last row turns on the empty watchlist info.
            RaiseStateChanged();
        }

        /// <summary>
        /// In edit state the edit button leaves it; otherwise it offers the edit menu.
        /// </summary>
        private async Task EditWatchlists()
        {
            if (IsInEditState)
            {
                IsInEditState = false;
                return;
            }

            var builder = ActionSheetBuilder.Builder
                .AddMessage(LocalizationProvider["EditWatchlistActionSheetMessage"])
                .AddOption(CreateOption, LocalizationProvider["EditWatchlistActionSheetCreateWatchlistOptionTitle"]);
            // Rename is offered only with a selection and Edit markets only with rows, so those
            // cases can use SelectedCollectionItem without a null check.
            if (SelectedCollectionItem != null)
                builder.AddOption(RenameOption, LocalizationProvider["EditWatchlistActionSheetRenameOptionTitle"]);
            if (CurrentWatchlistHasMarkets)
                builder.AddOption(EditMarketsOption, LocalizationProvider["EditWatchlistActionSheetEditMarketsOptionTitle"]);
            builder.AddOption(ManageOption, LocalizationProvider["EditWatchlistActionSheetManageWatchlistsOptionTitle"])
                .AddOption(QuickTradingOption, LocalizationProvider[IsInQuickTradeState ? "EditWatchlistActionSheetDisableQuickTrading" : "EditWatchlistActionSheetEnableQuickTrading"])
                .ShowCancelButton(true);

            // A null sheet result gives a null Id, which matches no case and returns.
            switch ((await DialogService.ShowActionSheet(builder.Create()))?.Id)
            {
                case CreateOption:
                    var name = await WatchlistNameInputPromptViewModel.AskForName(NavigationService, LocalizationProvider, null);
                    if (name != null)
                        await _watchlistsService.CreateWatchlist(name);
                    break;
                case RenameOption:
                    var newName = await WatchlistNameInputPromptViewModel.AskForName(NavigationService, LocalizationProvider, SelectedCollectionItem.Name);
                    if (newName != null)
                        await _watchlistsService.RenameWatchlist(SelectedCollectionItem.Id, newName);
                    break;
                case EditMarketsOption:
                    // Only sets the state; nothing is saved or reloaded.
                    IsInEditState = true;
                    return;
                case ManageOption:
                    // Returns without reloading here; the tab reads its lists again on its next
                    // ViewResume.
                    await NavigationService.Navigate<ManageWatchlistsViewModel>();
                    return;
                case QuickTradingOption:
                    // Saves the opposite of the current state; Reload then reads the preference
                    // back into IsInQuickTradeState.
                    await _clientPreferencesRepository.Save(ClientPreferencesKeys.QuickTradingEnabled, !IsInQuickTradeState);
                    break;
                default:
                    return;
            }

            // Reached only after create, rename or quick trading, and the rows show these changes
            // only after this reload. The old selection id is kept, so a new watchlist is not
            // selected unless it is the only one.
            await Reload();
        }
    }
}
