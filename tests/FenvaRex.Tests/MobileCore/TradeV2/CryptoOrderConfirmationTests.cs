using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using MvvmCross.ViewModels;
using MvvmCross.Presenters;
using FenvaRex.Host;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Tests.MobileCore.TradeV2;

/// <summary>The crypto user of the stand-in server, through the app the host starts.</summary>
public class CryptoOrderConfirmationTests
{
    /// <summary>Cody, a crypto user, places a market order on a crypto market from the V2 ticket his trade entry opens (its place button's
    /// command); the confirmation it opens shows the order's market, side,
    /// quantity and price, its id under his account's code, and the crypto partner's full disclosure the server holds, which its disclosure command opens.</summary>
    [Fact]
    public async Task ACryptoOrdersConfirmationShowsTheOrderItsAccountAndThePartnersDisclosure()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cody", "cody-pass-1");
            var users = Mvx.IoCProvider.Resolve<IUserRepository>();
            Assert.True(users.GetUser().Roles.IsCryptoUser);
            var cody = state.FindUser("cody");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.Single(p => p.Market.Underlying == "Crypto").Market.Id);
            await Mvx.IoCProvider.Resolve<IGlobalLSUpdatesService>().SubscribeAccountOrdersV2Async();
            // His ticket (the trade entry's) is the V2 one, at the quantity asked for.
            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy, 2m));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            Assert.Equal(2m, ticket.TradeTicketOrderTypesPO.TransactionOrders.Bet);
            for (var i = 0; i < 100 && !ticket.PlaceTradeCommand.CanExecute(); i++) await Task.Delay(50);
            await Task.Delay(1000);
            // Its place button's command places the crypto market order (the crypto market's strategy) and opens its confirmation.
            await ticket.PlaceTradeCommand.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            var order = Assert.Single(state.Orders(cody), o => o.MarketId == market.Id);
            var confirmation = Assert.IsType<CryptoOrderConfirmationViewModel>(view.Current);
            for (var i = 0; i < 100 && confirmation.CurrentTradingAccountCode == null; i++)
                await Task.Delay(50);

            var summary = confirmation.CryptoOrderConfirmationSummaryPO;
            Assert.Equal((market.Id, Direction.Buy, 2m, order.FillPrice ?? order.Level), (summary.Market.Id, summary.Direction, summary.OriginalQuantity, (decimal?)summary.TriggerPrice));
            Assert.Equal((order.OrderId.ToString(), "LV7001081"), (confirmation.CryptoOrderConfirmationHeaderPO.OrderId, confirmation.CryptoOrderConfirmationHeaderPO.CurrentTradingAccountCode));
            Assert.Equal("Lv7001081", confirmation.CurrentTradingAccountCode);
            Assert.Contains("<p>Crypto orders are executed by the crypto partner.</p>", ((ICryptoOrderConfirmationViewModel)confirmation).ZeroHashDisclosureHtml);

            // Its disclosure command opens the partner's disclosure screen.
            await confirmation.NavigateToDisclosureCommand.ExecuteAsync();
            var disclosure = Assert.IsType<ZeroHashDisclosureViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
            Assert.Contains("<p>Crypto orders are executed by the crypto partner.</p>", disclosure.DisclosureText);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cody's crypto account holds no short: his sell of 3 Bitcoin while he holds 1 is refused by the server, whose reason the
    /// error dialog shows, and he still holds 1.</summary>
    [Fact]
    public async Task ASellBeyondTheHoldingIsRefusedWithTheServersReason()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var output = new ConsoleOutput();
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cody", "cody-pass-1", output.Writer);
            var cody = state.FindUser("cody");
            var bitcoin = state.Prices.Single(p => p.Market.Underlying == "Crypto").Market.Id;
            state.PlaceOrder(cody, 7001081, bitcoin, true, SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type.Market, 1m, null, null, Guid.NewGuid());
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(bitcoin);
            await Mvx.IoCProvider.Resolve<IGlobalLSUpdatesService>().SubscribeAccountOrdersV2Async();
            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Sell, 3m));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            for (var i = 0; i < 100 && !ticket.PlaceTradeCommand.CanExecute(); i++) await Task.Delay(50);
            await Task.Delay(1000);
            await ticket.PlaceTradeCommand.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            for (var i = 0; i < 100 && !output.ToString().Contains("** Error: "); i++) await Task.Delay(50);

            Assert.Contains("** Error: The sell of 3.0 is more than the 1 held.", output.ToString());
            Assert.Equal(1m, Assert.Single(state.Positions(cody)).Quantity);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>ann (no crypto user) taps buy on Bitcoin and agrees to enable crypto trading: the page the server's
    /// interesting item names opens for her client account, and the server serves it.</summary>
    [Fact]
    public async Task EnablingCryptoTradingOpensTheServersPage()
    {
        var output = new ConsoleOutput();
        var (server, view, state) = await FenvaRex.Tests.MobileCore.Account.AccountTests.LogInAnnAsync(output: output.Writer);
        try
        {
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.Single(p => p.Market.Underlying == "Crypto").Market.Id);
            var buying = Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy, 1m));
            for (var i = 0; i < 100 && !output.ToString().Contains("** Enable crypto trading"); i++) await Task.Delay(50);
            view.Handle("answer 1");
            await buying;
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            var page = ((WebBrowserViewModel)view.Current).Url;
            Assert.Contains("/pages/enable-crypto?nftIds=&clientAccountId=700101", page);
            Assert.Contains("<h1>enable-crypto</h1>", await new HttpClient().GetStringAsync(page));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Cody taps buy on the Markets tab's Bitcoin row with the tab's price rows streaming and places from the ticket it
    /// opens: the order's reply comes on the V2 orders' stream (open a second) within the first attempt, so one tap places one order.</summary>
    [Fact]
    public async Task OneTapFromTheMarketsTabPlacesOneOrder()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cody", "cody-pass-1");
            var orders = Mvx.IoCProvider.Resolve<IOrdersV2DraleliaUpdatesListenerProcessor>();
            view.Run(new StringReader("tab 3"));
            var markets = Assert.IsType<MarketsSearchAndBrowseViewModel>(view.Current);
            for (var i = 0; i < 300 && (!orders.ShouldReactOnUpdates || !markets.Items.OfType<MarketPO>().Any(m => m.Name == "Bitcoin")); i++) await Task.Delay(50);
            await Task.Delay(1000);
            var row = markets.Items.OfType<MarketPO>().ToList().FindIndex(m => m.Name == "Bitcoin") + 1;
            view.Run(new StringReader($"row {row} run BuyButtonCommand"));
            for (var i = 0; i < 200 && view.Current is not TradeTicketV2ViewModel; i++) await Task.Delay(50);
            // The place button is enabled (its half-second check) once the size typed is one the funds cover.
            view.Run(new StringReader("set TradeTicketOrderTypesPO.TransactionOrders.Bet 2"));
            for (var i = 0; i < 100 && !((TradeTicketV2ViewModel)view.Current).PlaceTradeCommand.CanExecute(); i++) await Task.Delay(50);
            view.Run(new StringReader("run PlaceTradeCommand"));
            for (var i = 0; i < 400 && view.Current is not CryptoOrderConfirmationViewModel; i++) await Task.Delay(50);
            await Task.Delay(6000);

            Assert.IsType<CryptoOrderConfirmationViewModel>(view.Current);
            Assert.Single(state.Orders(state.FindUser("cody")));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cody's size box (the order type's quantity, which the heads bind) taken below Bitcoin's minimum, or to a size worth more
    /// than his funds to trade, after a size the market takes disables the ticket's place button again: its tap places nothing; the box
    /// says why.</summary>
    [Fact]
    public async Task ASizeBelowTheMinimumOrAboveTheFundsDisablesThePlaceButtonAgain()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cody", "cody-pass-1");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.Single(p => p.Market.Underlying == "Crypto").Market.Id);
            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy, 2m));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            for (var i = 0; i < 100 && !ticket.PlaceTradeCommand.CanExecute(); i++) await Task.Delay(50);
            Assert.True(ticket.PlaceTradeCommand.CanExecute());

            ticket.TradeTicketOrderTypesPO.SelectedCollectionItem.Quantity = 0.00001m;
            for (var i = 0; i < 100 && ticket.PlaceTradeCommand.CanExecute(); i++) await Task.Delay(50);
            await ticket.PlaceTradeCommand.ExecuteAsync();

            Assert.False(ticket.PlaceTradeCommand.CanExecute());
            Assert.StartsWith("Enter a quantity between", ((ITradeTicketMarketOrderPO)ticket.TradeTicketOrderTypesPO.SelectedCollectionItem).QuantityError);

            // 4 Bitcoin are worth about 256,000 USD, his funds 200,000.
            ticket.TradeTicketOrderTypesPO.SelectedCollectionItem.Quantity = 4m;
            await Task.Delay(1000);
            await ticket.PlaceTradeCommand.ExecuteAsync();
            Assert.False(ticket.PlaceTradeCommand.CanExecute());
            Assert.Equal("Enter a quantity and a price to value the order", ((ITradeTicketMarketOrderPO)ticket.TradeTicketOrderTypesPO.SelectedCollectionItem).QuantityError);
            Assert.Empty(state.Orders(state.FindUser("cody")));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cody's Bitcoin row opens its details, which tell its profit or loss in its market's currency, USD (as his account is).</summary>
    [Fact]
    public async Task ACryptoPositionsDetailsTellItsProfitOrLossInItsMarketsCurrency()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cody", "cody-pass-1");
            var row = await DetailsV2Tests.HeldRowAsync(state, state.FindUser("cody"), state.Prices.Single(p => p.Market.Underlying == "Crypto").Market.Id, 2m);

            await ((MvvmCross.Commands.IMvxAsyncCommand<FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces.IPositionPO>)row.EditPositionCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
            var summary = Assert.IsType<FenvaRex.Mobile.Core.ViewModels.Positions.PositionDetailsViewModel>(view.Current).TransactionSummaryPO;
            for (var i = 0; i < 200 && summary.ProfitAndLoss?.Currency == null; i++) await Task.Delay(50);
            Assert.Equal("USD", summary.ProfitAndLoss?.Currency.ISO);
            await Mvx.IoCProvider.Resolve<MvvmCross.Navigation.IMvxNavigationService>().Close(view.Current);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cody's quick close of his Bitcoin row opens the V2 ticket on the sell side at the held quantity; its place sells the
    /// holding (a crypto account holds no short): no position is left.</summary>
    [Fact]
    public async Task ACryptoQuickCloseSellsTheHolding()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cody", "cody-pass-1");
            var cody = state.FindUser("cody");
            var row = await DetailsV2Tests.HeldRowAsync(state, cody, state.Prices.Single(p => p.Market.Underlying == "Crypto").Market.Id, 2m);

            await FenvaRex.Tests.MobileCore.ViewModels.ClosePositionsPathTests.AnswerUntilDoneAsync(row.QuickClosePositionCommand.ExecuteAsync(row), "1");
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            for (var i = 0; i < 100 && !ticket.PlaceTradeCommand.CanExecute(); i++) await Task.Delay(50);
            await ticket.PlaceTradeCommand.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));

            Assert.Empty(state.Positions(cody));
        }
        finally
        {
            await server.StopAsync();
        }
    }
}
