/*
 * Drives the price-alerts screens against a started host, logged in as a test user, over a test
 * trading server state. Alerts are added on the server side, and the tests check the tab's rows,
 * the delete-with-undo flow through the messenger and through the console view, the market
 * overview's own alerts tab, and the alerts stream. Most tests start the tab through
 * StartAlertsTabAsync, which waits for the alert to reach the alert pool before it builds the view
 * model. Each test stops the host in finally, with a one-second token. The streaming test instead
 * connects a streaming client directly and maps the DTO it receives with the registered alert
 * maps.
 */
using Dralelia.DotNetStandard.Client;
using FenvaRex.Domain.Adapter.Maps;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.PriceAlerts;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.PriceAlerts;
using FenvaRex.Tests.MobileCore.MarketDetails;
using FenvaRex.Tests.MobileCore.ViewModels;
using FenvaRex.Tests.Streaming;
using Mapster;
using MapsterMapper;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Services.Dralelia;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories;
using SOLRIRO.FenvaRex.Services.Dralelia.Settings;

namespace FenvaRex.Tests.MobileCore.PriceAlerts;

public class PriceAlertsViewModelTests
{
    /// <summary>The container-built alerts tab lists the signed-in user's alerts from the server.</summary>
    [Fact]
    public async Task TheAlertsTabShowsTheUsersAlertsFromTheServer()
    {
        // Returns the running host and the server state that the test adds alerts to.
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            // Adds an alert for the test user on the first priced market at a price of 1.25.
            var alert = state.AddAlert(state.FindUser("ann"), state.Prices.First().Market.Id, 1.25m, true);
            var vm = await StartAlertsTabAsync(alert.AlertId);

            // OfType keeps only the alert rows of the list, and Single fails unless exactly one is
            // shown.
            var row = Assert.Single(vm.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>());
            Assert.Equal((alert.AlertId, alert.MarketId, 1.25m), (row.AlertId, row.Market.Id, row.Price.Value));
        }
        finally
        {
            // The one-second token bounds how long shutdown may take.
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Deleting a row hides it behind an undo snackbar: undo keeps the alert; letting the snackbar expire deletes it on the server.</summary>
    [Fact]
    public async Task DeletingAnAlertWaitsForTheUndoSnackbarThenDeletesItOnTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            var alert = state.AddAlert(ann, state.Prices.First().Market.Id, 1.25m, true);
            var vm = await StartAlertsTabAsync(alert.AlertId);
            // Collects every undo-snackbar request published for an alert delete, so that its
            // buttons can be run later.
            var snackbars = new List<SnackbarDisplayRequestedMessage<DeleteAlertAndHideSnackbarAction>>();
            // The using token keeps this subscription alive until the test ends.
            using var token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<SnackbarDisplayRequestedMessage<DeleteAlertAndHideSnackbarAction>>(snackbars.Add);

            async Task DeleteRowAsync()
            {
                var row = vm.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>().Single();
                // Remembers how many snackbars have been seen, so that the loop below waits for a
                // new one.
                var shown = snackbars.Count;
                row.DeletePriceAlertSwipeMenuCommand.Execute(row);
                // Waits for up to 100 times 50 ms, which is 5 seconds, for the delete to publish
                // its snackbar.
                for (var i = 0; i < 100 && snackbars.Count == shown; i++) await Task.Delay(50);
                // The row is gone from the list as soon as the snackbar shows, before anything is
                // deleted on the server.
                Assert.Empty(vm.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>());
            }

            await DeleteRowAsync();
            // Runs the undo button of the latest snackbar. The row comes back, and the server
            // still holds the alert.
            await snackbars.Last().SnackbarPayload.ActionButtonTappedCommand.ExecuteAsync();
            Assert.Single(vm.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>());
            Assert.Single(state.Alerts(ann));

            await DeleteRowAsync();
            // Running the expiry command sends the delete. Both the server's alerts and the app's
            // alert pool end up empty.
            await snackbars.Last().SnackbarPayload.SnackbarExpiredCommand.ExecuteAsync();
            Assert.Empty(state.Alerts(ann));
            Assert.Empty(Mvx.IoCProvider.Resolve<IPriceAlertPool>().PriceAlerts);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>On the console's alerts tab, a deleted row's undo snackbar shows; its button keeps the alert, and once it expires
    /// (or is dismissed) the delete goes to the server.</summary>
    [Fact]
    public async Task TheConsolesUndoSnackbarKeepsTheAlertAndItsExpiryDeletesIt()
    {
        // Captures what the console view writes, so the test can wait on and search that text.
        var output = new ConsoleOutput();
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            var ann = state.FindUser("ann");
            var alert = state.AddAlert(ann, state.Prices.First().Market.Id, 1.25m, true);
            await StartAlertsTabAsync(alert.AlertId);
            // In this host the resolved view presenter is the console view, which takes text
            // commands.
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            view.Handle("tab 4");
            // The "tab 4" command switches to the alerts tab, which must now be the current view
            // model.
            var tab = Assert.IsType<PriceAlertsViewModel>(view.Current);

            async Task DeleteRowAsync()
            {
                // Waits for up to 10 seconds until the tab lists an alert row.
                for (var i = 0; i < 100 && !tab.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>().Any(); i++) await Task.Delay(100);
                // Marks the end of the output so far, so that the searches below read only what
                // follows.
                var shown = output.ToString().Length;
                view.Handle("show");
                // "show" lists the rows. The regex takes the number after # on the first alert
                // row, and the delete command is run on that row.
                view.Handle($"row {System.Text.RegularExpressions.Regex.Match(output.ToString()[shown..], @"#(\d+) PriceAlertPO").Groups[1].Value} run DeletePriceAlertSwipeMenuCommand");
                // Waits for up to 20 seconds for the undo snackbar's text to appear after the
                // mark.
                for (var i = 0; i < 200 && !output.ToString()[shown..].Contains("(snackbar) Price alert deleted [Undo]"); i++) await Task.Delay(100);
                Assert.Empty(tab.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>());
            }

            await DeleteRowAsync();
            // The snackbar's button is the undo, so the alert row is listed again.
            view.Handle("snackbar button");
            Assert.Single(tab.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>());

            await DeleteRowAsync();
            // The second delete is not undone. The test waits for up to 20 seconds for the
            // server's delete, and the output must record the snackbar being hidden.
            for (var i = 0; i < 200 && state.Alerts(ann).Any(); i++) await Task.Delay(100);
            Assert.Empty(state.Alerts(ann));
            Assert.Contains("(snackbar hidden)", output.ToString());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The alerts stream as the adapter reads it: an alert added on the server arrives as an added change of its id, market, price and direction.</summary>
    [Fact]
    public async Task AnAlertAddedOnTheServerStreamsAsAnAddedAlertChange()
    {
        // Starts only the server and returns its URL, without the app host.
        var (app, url, state) = await StreamingTests.StartServerAsync();
        var ann = state.FindUser("ann");
        // Streams as the test user, with a session issued for that user's client account.
        var client = new StreamingClient(new LSClientWrapper(), new StreamingSettings(url, "ann", state.IssueSession("ann", ann.ClientAccountId), "STREAMINGALL"), new StreamingTests.OnlineWatcher());
        var mapper = new Mapper(TypeAdapterConfig.GlobalSettings);
        new AlertDirectionToDirectionMap().Register();
        // Both maps are registered before the mapper converts the received DTO.
        new AlertStateChangeMap(mapper).Register();
        // Completes with the first alert DTO that arrives. TrySetResult ignores any later ones.
        var received = new TaskCompletionSource<PriceAlertDTO>();
        try
        {
            client.Initialize();
            client.AddSubscription(new PriceAlertsLsTableSubscriptionDataFactory().Create(ann.ClientAccountId, dto => received.TrySetResult(dto)));
            var added = new List<TradingServer.PriceAlert>();
            // Adds an alert every 100 ms, up to 50 times, until one arrives, because the
            // subscription may not be live yet. Each added alert is kept so that the one received
            // can be matched by its id.
            for (var i = 0; i < 50 && !received.Task.IsCompleted; i++, await Task.Delay(100)) added.Add(state.AddAlert(ann, state.Prices.First().Market.Id, 0.5m, false));

            // Waits at most 5 seconds for the DTO and maps it to an alert state change.
            var change = mapper.Map<AlertStateChange>(await received.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            var alert = added.Single(a => a.AlertId == change.AlertId);
            // An alert added at 0.5 with the false flag arrives as an Added change, with the
            // at-or-below criterion and the Sell direction.
            Assert.Equal((AlertState.Added, alert.MarketId, 0.5m, AlertCriterion.AtOrBelow, Direction.Sell),
                (change.AlertState, change.MarketId, change.FillRate, change.Criterion, change.Direction));
        }
        finally
        {
            // The client is disposed before the server stops.
            client.Dispose();
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>An alert good till a date, added on the server while the alerts tab shows, streams to its row good till that date.</summary>
    [Fact]
    public async Task ADatedAlertStreamsToItsRowWithItsDate()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            // The good-till date is seven days after today's UTC date.
            var (ann, marketId, date) = (state.FindUser("ann"), state.Prices.First().Market.Id, DateTime.UtcNow.Date.AddDays(7));
            var first = state.AddAlert(ann, marketId, 1.25m, true);
            var vm = await StartAlertsTabAsync(first.AlertId);
            // Leaves out the first alert, so only alerts that arrived through the stream are
            // counted.
            var rows = () => vm.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>().Where(a => a.AlertId != first.AlertId).ToList();
            // Added until one streams (the tab's stream subscribes as it starts).
            for (var i = 0; i < 50 && rows().Count == 0; i++, await Task.Delay(100)) state.AddAlert(ann, marketId, 1.5m, true, date);

            // A streamed row with a date carries the GTD expiry and that same date.
            Assert.Equal((AlertExpiry.GTD, date), (rows().First().Expiry, rows().First().ExpiryDate));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A market's overview lists that market's alerts only on its alerts tab while it shows, while the alerts screen lists
    /// every market's; the tab's rows go with the overview.</summary>
    [Fact]
    public async Task AMarketsAlertsTabListsItsOwnAlertsOnly()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            // A market row that has a price, also used to open that market's overview.
            var market = await TradeTicketTests.FirstPricedMarketRowAsync();
            var ann = state.FindUser("ann");
            var own = state.AddAlert(ann, market.Market.Id, 1.25m, true);
            // A second alert on a different market, which the alerts screen lists but the market's
            // tab must not.
            state.AddAlert(ann, state.Prices.First(p => p.Market.Id != market.Market.Id).Market.Id, 1.25m, true);
            var vm = await StartAlertsTabAsync(own.AlertId);
            // The alerts screen lists both alerts, one from each market.
            await ClosePositionTests.Until(() => Task.FromResult(vm.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>().Count() == 2));

            var overview = await MarketOverviewTests.OpenOverviewFromMarketRowAsync(market);
            // The overview holds exactly one alerts tab among its tab items.
            var tab = overview.TabsPO.CollectionItems.OfType<IPriceAlertsPO>().Single();
            await ClosePositionTests.Until(() => Task.FromResult(tab.PriceAlerts.Any()));
            // The market's tab lists only the alert on its own market.
            Assert.Equal(own.AlertId, Assert.Single(tab.PriceAlerts.OfType<IPriceAlertPO>()).AlertId);

            ((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Handle("back");
            // Once the console goes back from the overview, the tab's list is emptied.
            Assert.Empty(tab.PriceAlerts);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>
    /// Waits for up to 200 times 50 ms, which is 10 seconds, for the alert to reach the pool, and
    /// goes on either way. It then builds the view model through the container and starts it as its
    /// view would.
    /// </summary>
    private static async Task<PriceAlertsViewModel> StartAlertsTabAsync(int alertId)
    {
        var pool = Mvx.IoCProvider.Resolve<IPriceAlertPool>();
        for (var i = 0; i < 200 && !pool.PriceAlerts.Any(a => a.AlertId == alertId); i++) await Task.Delay(50);
        var vm = (PriceAlertsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PriceAlertsViewModel));
        vm.ViewStart();
        return vm;
    }
}
