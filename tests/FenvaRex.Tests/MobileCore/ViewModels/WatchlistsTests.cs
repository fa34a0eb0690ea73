/*
 * Drives the watchlist screens through the app after logging in, reading the current screen off
 * the console view and checking each result twice: on the view models, and in the server's stored
 * user preferences, where watchlists are kept as JSON under WATCHLISTS. Commands that open a name
 * prompt are started without being awaited, because they finish only once the prompt is answered.
 * CurrentPrompt polls until that prompt is on top, the test fills it in and submits, and then it
 * awaits the command with a time limit. Every wait for pushed or loaded data is a bounded poll
 * every 50 ms, so a missing update fails an assertion rather than hanging the run.
 */
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using FenvaRex.Mobile.Core.Models.Common;
using SOLRIRO.Watchlists.Application.Models;
using SOLRIRO.Watchlists.Application.Services;
using SOLRIRO.Watchlists.Application.ViewModels;
using SOLRIRO.Watchlists.Contracts.Actions;

namespace FenvaRex.Tests.MobileCore.ViewModels;

/// <summary>
/// Both tests start from a fresh logged-in app and stop it in finally, so state stored on the
/// server does not carry over between them.
/// </summary>
public class WatchlistsTests
{
    /// <summary>A market row's add-to-watchlists command opens its screen, where a new watchlist is named (an empty name is
    /// refused) and made with the market on it; the watchlists tab (opened as a notification opens it) shows it with the market's row and its streamed price, the row opens
    /// the trade ticket, the
    /// availability check marks the market as on a watchlist, a second watchlist of the same name is refused from the tab's
    /// edit menu, and deleting the market's row takes it off the watchlist, on the server too.</summary>
    [Fact]
    public async Task AMarketAddedFromItsRowToANewWatchlistShowsOnTheTabAndIsRemovedFromIt()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            // The dialog service resolves to the console view, so the same object both opens
            // dialogs and reports the current page.
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            var markets = (MarketsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MarketsViewModel));
            markets.Prepare(new NavigationBehavior<IMarketPrepareParam>(new MarketPrepareParam(DisplayMarkets.ById, "Indices", 101)));
            // Waits for at least two rows, not one, because the second row is used later as the
            // market that is not on any watchlist.
            for (var i = 0; i < 100 && markets.Items.Count < 2; i++) await Task.Delay(50);
            var row = (MarketPO)markets.Items[0];

            await row.AddToWatchlistCommand.ExecuteAsync(row);
            var add = Assert.IsType<AddMarketToWatchlistsViewModel>(await view.GetCurrentPageViewModel());
            Assert.Equal(row.Name, add.MarketName);
            Assert.Empty(add.Watchlists);

            // Not awaited: the command runs until the name prompt it opens is answered, and it is
            // awaited at the WaitAsync below.
            var creating = add.NewWatchlistCommand.ExecuteAsync();
            var prompt = await CurrentPrompt(view);
            // A whitespace-only name must be refused with an error while the prompt stays open for
            // another try.
            prompt.WatchlistName = " ";
            await ((MvvmCross.Commands.IMvxAsyncCommand)prompt.SubmitCommand).ExecuteAsync();
            Assert.NotNull(prompt.ErrorMessage);
            prompt.WatchlistName = "Mine";
            await ((MvvmCross.Commands.IMvxAsyncCommand)prompt.SubmitCommand).ExecuteAsync();
            await creating.WaitAsync(TimeSpan.FromSeconds(10));
            // The new watchlist comes back already selected for this market, so saving puts the
            // market on it without a separate tap.
            Assert.Equal(("Mine", true), (Assert.Single(add.Watchlists).Name, add.Watchlists[0].IsSelected));
            await add.SaveCommand.ExecuteAsync();

            // Save is checked on the server side by reading the stored preference JSON back into
            // Watchlist models.
            var stored = JsonConvert.DeserializeObject<List<Watchlist>>(state.FindUser("ann").Preferences["WATCHLISTS"]);
            Assert.Equal("Mine", Assert.Single(stored).Name);
            Assert.Equal([row.Id], stored[0].MarketIds);

            await Mvx.IoCProvider.Resolve<INavigateToWatchlistsAction>().ExecuteGuarded();
            var tab = Assert.IsType<WatchlistsCollectionViewModel>(await view.GetCurrentPageViewModel());
            // The tab loads its markets asynchronously, so the test polls until the selected
            // watchlist reports having markets.
            for (var i = 0; i < 100 && !tab.CurrentWatchlistHasMarkets; i++) await Task.Delay(50);
            Assert.Equal("Mine", Assert.Single(tab.CollectionItems).Name);
            var shown = Assert.Single(tab.SelectedCollectionItem.Markets);
            Assert.Equal((row.Id, row.Name, true), (shown.MarketId, shown.Name, shown.Subscribed));
            // Prices arrive by streaming, so the test allows up to 10 seconds (200 × 50 ms) for a
            // nonzero buy price before checking both sides.
            for (var i = 0; i < 200 && shown.BuyPrice == 0; i++) await Task.Delay(50);
            Assert.True(shown.BuyPrice > 0 && shown.SellPrice > 0);

            // Tapping the row opens the trade ticket on its market; back on the tab, its rows are read again.
            await tab.NavigateToTradeCommand.ExecuteAsync(shown);
            Assert.Equal(row.Id, Assert.IsType<TradeTicketViewModel>(await view.GetCurrentPageViewModel()).Market.Id);
            view.Handle("back");
            // Returning to the tab reloads its rows as new objects. The loop waits until the list
            // holds a row other than the one captured before the trade ticket opened.
            for (var i = 0; i < 100 && !(tab.SelectedCollectionItem?.Markets.Any(m => m != shown) ?? false); i++) await Task.Delay(50);
            // The captured row is re-read here so that the delete further down acts on the row the
            // tab now holds, not on the replaced one.
            shown = Assert.Single(tab.SelectedCollectionItem.Markets);
            Assert.False(tab.IsNoWatchlistInfoVisible);

            var searched = (MarketPO)markets.Items[1];
            // The check is run on two rows so that one result must come out true and the other
            // false.
            Mvx.IoCProvider.Resolve<IMarketOnWatchlistAvailableCheckAction>().Run([row, searched]);
            for (var i = 0; i < 100 && !row.OnWatchlist; i++) await Task.Delay(50);
            Assert.Equal((true, false), (row.OnWatchlist, searched.OnWatchlist));

            // Not awaited: the edit menu is an option dialog. The loop answers it with option 0
            // until the page changes, because the dialog may not be showing when the first answer
            // is sent.
            var editing = tab.EditWatchlistsCommand.ExecuteAsync();
            for (var i = 0; i < 100 && await view.GetCurrentPageViewModel() == tab; i++)
            {
                view.Handle("answer 0");
                await Task.Delay(50);
            }
            prompt = await CurrentPrompt(view);
            prompt.WatchlistName = "Mine";
            await ((MvvmCross.Commands.IMvxAsyncCommand)prompt.SubmitCommand).ExecuteAsync();
            // A second watchlist with an existing name is refused in the prompt. Cancelling then
            // ends the edit command with the list unchanged.
            Assert.NotNull(prompt.ErrorMessage);
            await ((MvvmCross.Commands.IMvxAsyncCommand)prompt.CancelCommand).ExecuteAsync();
            await editing.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Single(tab.CollectionItems);

            await tab.DeleteMarketCommand.ExecuteAsync(shown);
            // Deleting the only market leaves the watchlist empty, switches the tab to its
            // empty-watchlist info and ends that row's price subscription.
            Assert.Equal((false, true, false), (tab.CurrentWatchlistHasMarkets, tab.IsEmptyWatchlistInfoVisible, shown.Subscribed));
            Assert.Empty(Assert.Single(JsonConvert.DeserializeObject<List<Watchlist>>(state.FindUser("ann").Preferences["WATCHLISTS"])).MarketIds);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The manage screen lists the watchlists in their order; one moved, one renamed through the name prompt and one
    /// deleted are so on the server, and the tab shows what is left; its edit menu turns quick trading on.</summary>
    [Fact]
    public async Task WatchlistsReorderedRenamedAndDeletedOnTheManageScreenAreSoOnTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            var service = Mvx.IoCProvider.Resolve<IWatchlistsService>();
            // The watchlists are created through the service rather than the UI, so this test
            // starts from three stored lists in a known order.
            foreach (var name in new[] { "A", "B", "C" })
                await service.CreateWatchlist(name);

            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<ManageWatchlistsViewModel>();
            var manage = Assert.IsType<ManageWatchlistsViewModel>(await view.GetCurrentPageViewModel());
            Assert.Equal(["A", "B", "C"], manage.CollectionItems.Select(w => w.Name));

            // Moving index 2 to index 0 turns A, B, C into C, A, B. That is why index 1 holds A in
            // the next step.
            await manage.ReorderWatchlistsCommand.ExecuteAsync(new ListItemMoveIndices(2, 0));
            // Renaming A to D gives C, D, B, so deleting index 2 removes B and leaves C, D, which
            // is asserted both on screen and on the server.
            var renaming = manage.RenameWatchlistCommand.ExecuteAsync(manage.CollectionItems[1]);
            var prompt = await CurrentPrompt(view);
            Assert.Equal("A", prompt.WatchlistName);
            prompt.WatchlistName = "D";
            await ((MvvmCross.Commands.IMvxAsyncCommand)prompt.SubmitCommand).ExecuteAsync();
            await renaming.WaitAsync(TimeSpan.FromSeconds(10));
            await manage.DeleteWatchlistCommand.ExecuteAsync(manage.CollectionItems[2]);

            Assert.Equal(["C", "D"], manage.CollectionItems.Select(w => w.Name));
            Assert.Equal(["C", "D"], JsonConvert.DeserializeObject<List<Watchlist>>(state.FindUser("ann").Preferences["WATCHLISTS"]).Select(w => w.Name));
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<WatchlistsCollectionViewModel>();
            var tab = Assert.IsType<WatchlistsCollectionViewModel>(await view.GetCurrentPageViewModel());
            // The tab fills its collection asynchronously, so the test waits for both remaining
            // watchlists before reading the selection.
            for (var i = 0; i < 100 && tab.CollectionItems.Count < 2; i++) await Task.Delay(50);
            Assert.Equal(("C", true, false), (tab.SelectedCollectionItem.Name, tab.IsEmptyWatchlistInfoVisible, tab.IsInQuickTradeState));

            // The edit menu's quick-trading option turns the tab's quick-trade state on, kept on the server.
            var editing = tab.EditWatchlistsCommand.ExecuteAsync();
            // Option 4 is sent repeatedly until the command completes, since the menu may not be
            // open yet when an answer is first sent.
            for (var i = 0; i < 100 && !editing.IsCompleted; i++)
            {
                view.Handle("answer 4");
                await Task.Delay(50);
            }
            Assert.True(tab.IsInQuickTradeState);
            // The preference is stored as the string form of the boolean.
            Assert.Equal("True", state.FindUser("ann").Preferences["QUICK_TRADING_ENABLED"]);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>
    /// Polls for up to 5 seconds (100 × 50 ms) for the name prompt to be the current page. If it
    /// never appears, IsType fails with the type that is showing instead.
    /// </summary>
    private static async Task<WatchlistNameInputPromptViewModel> CurrentPrompt(ConsoleView view)
    {
        for (var i = 0; i < 100 && await view.GetCurrentPageViewModel() is not WatchlistNameInputPromptViewModel; i++) await Task.Delay(50);
        return Assert.IsType<WatchlistNameInputPromptViewModel>(await view.GetCurrentPageViewModel());
    }
}
