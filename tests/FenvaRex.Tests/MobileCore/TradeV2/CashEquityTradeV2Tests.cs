using System.Globalization;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Tests.MobileCore.ViewModels;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;

namespace FenvaRex.Tests.MobileCore.TradeV2;

/// <summary>The cash-equity user of the stand-in server, through the app the host starts.</summary>
public class CashEquityTradeV2Tests
{
    /// <summary>Cara, a cash-equity user, gets the V2 ticket on the market and side, and asks to confirm her orders: the ticket's
    /// market order (the order types' first, selected; her limit order's expiry titled) waits on the confirmation screen (the order in words, its market and summary,
    /// whose rows are the costs the server simulated as she placed it: the shares' value, the commission on it and the total);
    /// closed without a submit, nothing is placed;
    /// submitted, the order goes under the order type's transaction id, its update is matched on the V2 orders' stream the log-in
    /// opened, it opens the position and the ticket goes to her portfolio.</summary>
    [Fact]
    public async Task ACashEquityUsersTicketIsTheV2OneAndItsMarketOrderIsPlacedOnlyWhenItsConfirmationIsSubmitted()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await LogInAsync(url, "cara", "cara-pass-1");
            Assert.True(Mvx.IoCProvider.Resolve<IUserRepository>().GetUser().Roles.IsCashEquityUser);
            var cara = state.FindUser("cara");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            // The log-in's background initialisation opens the V2 orders' stream a few seconds after the shell shows.
            var orders = Mvx.IoCProvider.Resolve<IOrdersV2DraleliaUpdatesListenerProcessor>();
            for (var i = 0; i < 300 && !orders.ShouldReactOnUpdates; i++)
                await Task.Delay(50);
            Assert.True(orders.ShouldReactOnUpdates);
            await Task.Delay(1000);
            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            Assert.Equal((market.Id, TradeDirection.Buy), (ticket.Market.Id, ticket.SelectedDirection));
            var marketOrder = Assert.IsAssignableFrom<ITradeTicketCashEquityMarketOrderPO>(ticket.CurrentSegment);
            Assert.Equal(TransactionTypeWithDirectionV2.Buy, ticket.TransactionType);
            // Her limit order's expiry option is titled.
            Assert.Equal("Order expiry", ticket.TradeTicketOrderTypesPO.CollectionItems.OfType<ITradeTicketCashEquityLimitOrderPO>().First().OrderExpirationTypeOption.Title);
            ticket.TradeTicketOrderTypesPO.TransactionOrders.Bet = 2m;
            await Until(() => ticket.PlaceTradeTradeOrder.CanExecute);

            // The place button's command (as the heads bind it) runs until the confirmation is answered.
            async Task<(Task Place, TradeOrderV2ConfirmationViewModel Confirmation)> PlaceAsync()
            {
                var place = ticket.PlaceTradeCommand.ExecuteAsync();
                await Until(() => view.Current is TradeOrderV2ConfirmationViewModel);
                return (place, Assert.IsType<TradeOrderV2ConfirmationViewModel>(view.Current));
            }

            var (place, cancelled) = await PlaceAsync();
            Assert.Equal((Direction.Buy, TransactionTypeV2.Market, 2m), (cancelled.Direction, cancelled.TransactionType, cancelled.NavigationParameter.Quantity.Value));
            // It shows the order in words, its market and the ticket's order summary.
            Assert.Equal($"Buy 2 UK 100 at {cancelled.NavigationParameter.Price.FormattedValue}", cancelled.InfoFormattedText.FullText);
            Assert.Equal((market.Id, marketOrder.OrderSummaryPO), (cancelled.Market.Id, cancelled.OrderSummaryPO));
            Assert.NotNull(cancelled.OrderSummaryPO);
            cancelled.CancelCommand.Execute(null);
            await place.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Same(ticket, view.Current);
            Assert.Empty(state.Orders(cara));

            (place, var submitted) = await PlaceAsync();
            // Its summary's rows are the costs the server simulated for the order as it was placed (the simulated orders' stream,
            // followed from a moment after the ticket opens: a confirmation shown before it is live is closed and asked again).
            for (var i = 0; i < 20 && marketOrder.OrderSummaryPO.Total == null; i++)
            {
                await Task.Delay(500);
                if (marketOrder.OrderSummaryPO.Total != null) break;
                submitted.CancelCommand.Execute(null);
                await place.WaitAsync(TimeSpan.FromSeconds(10));
                (place, submitted) = await PlaceAsync();
            }

            var rows = submitted.OrderSummaryPO.SummaryItems.Cast<OrderConfirmationOrderSummaryItemPO>()
                .ToDictionary(r => r.Text, r => decimal.Parse(r.Value.Split(' ')[0], NumberStyles.Number, CultureInfo.InvariantCulture));
            Assert.Equal((Math.Round(rows["Value of shares"] * 0.001m, 2), rows["Value of shares"] + rows["Commission"]), (rows["Commission"], rows["Total value"]));
            Assert.InRange(rows["Value of shares"], 2 * state.Price(market.Id).Market.Price * 0.95m, 2 * state.Price(market.Id).Market.Price * 1.05m);
            submitted.SubmitCommand.Execute(null);
            await place.WaitAsync(TimeSpan.FromSeconds(20));

            var position = Assert.Single(state.Positions(cara), p => p.MarketId == market.Id && p.IsBuy && p.Quantity == 2);
            var order = Assert.Single(state.Orders(cara));
            Assert.Equal((marketOrder.OrderTransactionId, marketOrder.OrderTransactionId), (order.TransactionId, position.TransactionId));
            await Until(() => view.Current is PortfolioViewModel);
            Assert.IsType<PortfolioViewModel>(view.Current);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cara's size, entered in her market order's box (as the heads bind it), stays the ticket's order after a confirmation closed
    /// unplaced, and the next place confirms that size.</summary>
    [Fact]
    public async Task TheSizeEnteredIsPlacedAfterAConfirmationClosedUnplaced()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await LogInAsync(url, "cara", "cara-pass-1");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            ticket.TradeTicketOrderTypesPO.SelectedCollectionItem.Quantity = 3m;
            await Until(() => ticket.PlaceTradeTradeOrder.CanExecute);
            foreach (var _ in new[] { "closed unplaced", "placed again" })
            {
                var place = ticket.PlaceTradeCommand.ExecuteAsync();
                await Until(() => view.Current is TradeOrderV2ConfirmationViewModel);
                Assert.Equal(3m, Assert.IsType<TradeOrderV2ConfirmationViewModel>(view.Current).NavigationParameter.Quantity.Value);
                view.Handle("run CancelCommand");
                await place.WaitAsync(TimeSpan.FromSeconds(10));
            }

            Assert.Equal(3m, ticket.TradeTicketOrderTypesPO.TransactionOrders.Bet);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cara's cash-equity account holds no short and spends no cash it lacks: her confirmed buy of 3 UK 100 (more than her
    /// 20,000 GBP) and her sell of 3 she does not hold are refused by the server, whose reason the error dialog shows; nothing is held.</summary>
    [Fact]
    public async Task ABuyBeyondTheCashAndASellWithNoHoldingAreRefusedWithTheServersReason()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var output = new ConsoleOutput();
            var view = await LogInAsync(url, "cara", "cara-pass-1", output.Writer);
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            await Until(() => Mvx.IoCProvider.Resolve<IOrdersV2DraleliaUpdatesListenerProcessor>().ShouldReactOnUpdates);
            foreach (var (direction, reason) in new[] { (Direction.Buy, "The buy's total is more than the cash of 20000 GBP."), (Direction.Sell, "is more than the 0 held.") })
            {
                await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, direction));
                var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
                ticket.TradeTicketOrderTypesPO.TransactionOrders.Bet = 3m;
                await Until(() => ticket.PlaceTradeTradeOrder.CanExecute);
                var place = ticket.PlaceTradeCommand.ExecuteAsync();
                await Until(() => view.Current is TradeOrderV2ConfirmationViewModel);
                view.Handle("run SubmitCommand");
                await Until(() => output.ToString().Contains(reason));
                Assert.Contains(output.ToString().Split('\n'), line => line.Contains("** Error: ") && line.Contains(reason));
                view.Handle("answer 1");
                await place.WaitAsync(TimeSpan.FromSeconds(10));
            }

            Assert.Empty(state.Positions(state.FindUser("cara")));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cara buys 2 UK 100 and sells 1: her closed rows (her V2 trade history) read their realised P&amp;L and commission in her
    /// account's GBP.</summary>
    [Fact]
    public async Task HerClosedRowsReadTheirAmountsInGbp()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await LogInAsync(url, "cara", "cara-pass-1");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            await Until(() => Mvx.IoCProvider.Resolve<IOrdersV2DraleliaUpdatesListenerProcessor>().ShouldReactOnUpdates);
            foreach (var (direction, size) in new[] { (Direction.Buy, 2m), (Direction.Sell, 1m) })
            {
                await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, direction));
                var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
                ticket.TradeTicketOrderTypesPO.TransactionOrders.Bet = size;
                await Until(() => ticket.PlaceTradeTradeOrder.CanExecute);
                var place = ticket.PlaceTradeCommand.ExecuteAsync();
                await Until(() => view.Current is TradeOrderV2ConfirmationViewModel);
                view.Handle("run SubmitCommand");
                await place.WaitAsync(TimeSpan.FromSeconds(20));
            }

            await ClosePositionTests.Until(async () => (await Mvx.IoCProvider.Resolve<ITradesHistoryPool>().GetTradeHistory()).Count == 2);
            var screen = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await screen.Initialize();
            screen.ViewStart();
            await Until(() => screen.ClosedItems.Count() == 2);
            Assert.Equal(2, screen.ClosedItems.Count());
            Assert.All(screen.ClosedItems.Cast<ClosedPositionPO>(), row => Assert.Equal(("GBP", "GBP"), (row.RealisedProfitAndLoss.Currency.ISO, row.Commissions.Value.Currency.ISO)));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 200 && !condition(); i++)
            await Task.Delay(50);
    }

    /// <summary>The host started against the server at <paramref name="url"/>, and the user logged in through the log-in screen.</summary>
    internal static async Task<ConsoleView> LogInAsync(string url, string user, string password, TextWriter output = null)
    {
        var view = new ConsoleView(output ?? TextWriter.Null);
        HostStart.Start(view);
        Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
        ((IDictionary<string, string>)Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.IConfigService>().Current)[FenvaRex.Mobile.Core.Config.ConfigKeys.Urls.Dralelia] = url;
        view.Run(new StringReader($"run GoToLoginCommand\nset Username {user}\nset Password {password}\nrun LogInCommand"));
        await Until(() => view.Current is ShellViewModel);
        Assert.IsType<ShellViewModel>(view.Current);
        return view;
    }
}
