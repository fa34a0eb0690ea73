using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using MvvmCross;
using MvvmCross.Presenters;
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Mobile.Core.ViewModels.Base;
using Newtonsoft.Json;
using SOLRIRO.Shared.Abstractions.Storage;
using OrderStatus = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderStatus;
using OrderV2Type = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class TradeTicketTests
{
    /// <summary>A market row's menu opens the classic ticket on its market, whose simulation shows the margin the server asks for the trade.</summary>
    [Fact]
    public async Task MarketRowOpensTheTicketWhoseSimulationShowsTheServersMargin()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await OpenTicketFromMarketRowAsync();
            ticket.Quantity = 3;
            await ticket.SimulateCommand.ExecuteAsync();

            // The stand-in asks a twentieth of the trade's value at the offer as margin.
            var price = state.Prices.Single(p => p.Market.Id == ticket.Market.Id);
            var margin = ticket.RequiredMargin.Value.Value;
            Assert.InRange(margin, 3 * price.Bid * 0.05m, 3 * price.Offer * 0.05m * 1.01m);
            Assert.NotEqual("-", ticket.MarginRequiredFormatted);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A quantity below the market's minimum is refused on the ticket and nothing reaches the server.</summary>
    [Fact]
    public async Task QuantityBelowTheMarketsMinimumIsRefused()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await OpenTicketFromMarketRowAsync();
            ticket.Quantity = 0.5m;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            Assert.NotNull(ticket.QuantityError);
            Assert.Null(ticket.TransactionResponse);
            Assert.Empty(state.Positions(state.FindUser("ann")));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Trading a search result opens its ticket and puts the market at the head of the recent searches.</summary>
    [Fact]
    public async Task SearchResultTradedOpensItsTicketAndLeadsTheRecentSearches()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.Last().Market.Id);
            await Mvx.IoCProvider.Resolve<ISearchMarketNavigateToTradeAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Sell));

            var ticket = Assert.IsType<TradeTicketViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
            Assert.Equal((market.Id, Direction.Sell), (ticket.Market.Id, ticket.Direction));
            Assert.Equal(market.Id, Mvx.IoCProvider.Resolve<IRecentMarketSearchesService>().GetRecentMarketSearches()[0]);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A stop/limit order placed on the ticket's order segment is a working order on the server, is seen in the portfolio's
    /// orders list, and leaves the list when the server cancels it (the streamed change reaches the active orders pool).</summary>
    [Fact]
    public async Task StopLimitOrderPlacedFromTheTicketIsListedUntilCancelledOnTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            await Mvx.IoCProvider.Resolve<INavigateToOrdersAction>().ExecuteGuarded();
            var portfolio = Assert.IsType<PortfolioViewModel>(await ((ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>()).GetCurrentPageViewModel());
            var orders = (OrdersViewModel)portfolio.OrdersViewModel;
            orders.ViewStart();
            orders.ViewResume();
            await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));
            // The pool's orders stream is subscribed a subscription delay after the pool starts.
            await Task.Delay(2 * Mvx.IoCProvider.Resolve<ITimeSpanProvider>().GetTimeSpanFor(TimeSpanType.SubscriptionDelay));

            var ticket = await OpenTicketFromMarketRowAsync();
            ticket.Quantity = 2;
            ticket.TransactionGeneralType = TransactionGeneralType.Order;
            ticket.OrderPrice = state.Prices.Single(p => p.Market.Id == ticket.Market.Id).Bid / 2;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            var order = Assert.Single(state.Orders(ann), o => o.OrderId == ticket.OrderId.Value);
            Assert.Equal((ticket.OrderPrice, 2m), (order.Level, order.Quantity));
            for (var i = 0; i < 200 && !orders.OpenItems.Any(); i++) await Task.Delay(50);
            Assert.Equal(order.OrderId, Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems)).Order.OrderId);

            state.CancelOrder(ann, order.OrderId, Guid.NewGuid());
            for (var i = 0; i < 200 && orders.OpenItems.Any(); i++) await Task.Delay(50);
            Assert.Empty(orders.OpenItems);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>ann's Germany 40 order from the ticket with its stop loss and take profit ticked goes out with them: the server
    /// holds them with the waiting order (nothing working yet), the app reads them as the order's, and once the order fills they are the
    /// new position's stop and limit orders, on her spread-bet account.</summary>
    [Fact]
    public async Task AnOrdersTickedStopAndLimitWaitWithItAndAreItsPositionsOnceItFills()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            var ticket = await OpenTicketFromMarketRowAsync("Germany 40");
            var price = state.Prices.Single(p => p.Market.Id == ticket.Market.Id);
            var (level, stop, limit) = (Math.Round(price.Bid * 0.9m, 1), Math.Round(price.Bid * 0.85m, 1), Math.Round(price.Bid * 1.1m, 1));
            ticket.TransactionGeneralType = TransactionGeneralType.Order;
            ticket.OrderPrice = level;
            (ticket.OrderViewModel.StopLossOption.IsSelected, ticket.OrderViewModel.StopLossOption.PriceValue) = (true, stop);
            (ticket.OrderViewModel.TakeProfitOption.IsSelected, ticket.OrderViewModel.TakeProfitOption.PriceValue) = (true, limit);
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            var order = Assert.Single(state.Orders(ann));
            Assert.Equal((level, (decimal?)stop, (decimal?)limit), (order.Level, order.IfDoneStop, order.IfDoneLimit));
            var read = await Mvx.IoCProvider.Resolve<IOrdersRepository>().GetOrder(order.OrderId);
            Assert.Equal((stop, limit), (read.StopOrder.TriggerPrice.Value, read.LimitOrder.TriggerPrice.Value));

            state.CheckTriggers(price with { Bid = level - price.Market.Spread, Offer = level });
            var attached = state.Orders(ann).Where(o => o.PositionId == order.OrderId && o.Status == OrderStatus.Accepted).ToList();
            Assert.Equal(new[] { (OrderV2Type.Stop, stop, 7001012), (OrderV2Type.Limit, limit, 7001012) }, attached.Select(o => (o.Type, o.Level.Value, o.TradingAccountId)));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>ann's Germany 40 order that fills as the server takes it (before the ticket finds it among the working
    /// orders) still opens its confirmation, on the order filled.</summary>
    [Fact]
    public async Task AnOrderThatFillsAtOnceOpensItsConfirmation()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions().WaitAsync(TimeSpan.FromSeconds(20));
            await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));
            await Task.Delay(2 * Mvx.IoCProvider.Resolve<ITimeSpanProvider>().GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
            var ticket = await OpenTicketFromMarketRowAsync("Germany 40");
            var price = state.Prices.Single(p => p.Market.Id == ticket.Market.Id);
            var level = Math.Round(price.Bid * 0.9m, 1);
            // The price reaches the order's level as the server takes the order.
            state.AccountItemChanged += (adapter, _, fields) =>
            {
                if (adapter == "ORDERS" && fields["Status"] == ((int)OrderStatus.Accepted).ToString())
                    state.CheckTriggers(price with { Bid = level - price.Market.Spread, Offer = level });
            };
            ticket.TransactionGeneralType = TransactionGeneralType.Order;
            ticket.OrderPrice = level;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            Assert.Equal(OrderStatus.Triggered, Assert.Single(state.Orders(state.FindUser("ann"))).Status);
            var confirmation = Assert.IsType<OrderConfirmationViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
            Assert.Equal((ticket.TransactionResponse.OrderId, (decimal?)level), (confirmation.TransactionResult.OrderId, confirmation.OrderPrice));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The market the ticket's trade screen shows follows its live prices while the ticket shows, and stops when it goes.</summary>
    [Fact]
    public async Task TheTicketsMarketFollowsLivePricesWhileItShows()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await OpenTicketFromMarketRowAsync();
            var screen = (TransactionViewModelBase)ticket.TradeViewModel;
            await ClosePositionTests.Until(() => Task.FromResult(screen.MarketPO?.Subscribed == true));
            var opened = screen.MarketPO.OfferValue;
            await ClosePositionTests.Until(() => Task.FromResult(screen.MarketPO.OfferValue != opened));

            ((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Handle("back");
            Assert.False(screen.MarketPO.Subscribed);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A market stored in the markets cache an hour ago has expired (the cache's max age is the server's interesting item,
    /// five minutes): served once more as cached, it is refreshed from the server behind, and read next with the server's price;
    /// so is its tag's list stored on the device (the tag's entry expires with its markets).</summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task AMarketCachedAnHourAgoIsRefreshedFromTheServer(bool readByTag)
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var repository = Mvx.IoCProvider.Resolve<IMarketsRepository>();
            var id = state.Prices.First(price => price.Market.Tag == "FX").Market.Id;
            async Task<FenvaRex.Domain.Models.Interfaces.IMarket> Read() => readByTag
                ? (await repository.GetMarketsByTagId(100)).GetMarkets().Single(market => market.Id == id) : await repository.GetMarketById(id);
            await Read();
            // The stored cache is made an hour old, with a price the server never quotes (made again where the app, saving the
            // markets it loads, wrote over it the store it had read before).
            decimal? served = null;
            for (var i = 0; i < 20 && served != 1; i++)
            {
                Mvx.IoCProvider.Resolve<IStorage>().TryUpdateStore(typeof(CachedApiMarketInformationDto).Name, stored =>
                {
                    var cache = JsonConvert.DeserializeObject<CachedApiMarketInformationDto>(stored);
                    cache.CreatedAt = DateTimeOffset.UtcNow.AddHours(-1);
                    cache.MarketsInformation.Single(market => market.MarketId == id).BidPrice = 1;
                    return JsonConvert.SerializeObject(cache);
                });
                served = (await Read()).BidPrice;
            }
            Assert.Equal(1, served);
            await ClosePositionTests.Until(async () => (await Read()).BidPrice != 1);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The first row with a price on the Indices markets screen (of the market named, if one is).</summary>
    internal static async Task<IMarketPO> FirstPricedMarketRowAsync(string name = null)
    {
var markets = (MarketsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MarketsViewModel));
        markets.Prepare(new NavigationBehavior<IMarketPrepareParam>(new MarketPrepareParam(DisplayMarkets.ById, "Indices", 101)));
        markets.ViewStart();
        for (var i = 0; i < 100 && !markets.Items.Cast<IMarketPO>().Any(m => m.Market.HasPrice && (name == null || m.Name == name)); i++) await Task.Delay(50);
        return markets.Items.Cast<IMarketPO>().First(m => m.Market.HasPrice && (name == null || m.Name == name));
    }

    /// <summary>Picks "place trade" in the menu of the first market row that has a price (of the market named, if one is).</summary>
    internal static async Task<TradeTicketViewModel> OpenTicketFromMarketRowAsync(string name = null)
    {
        var row = await FirstPricedMarketRowAsync(name);

        // The row's menu asks which of its options to take: "place trade" is the first.
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
        var menu = Mvx.IoCProvider.Resolve<IOpenMarketMenuCommandBuilder>().BuildCommand().ExecuteAsync(row);
        for (var i = 0; i < 100 && view.Current is not TradeTicketViewModel; i++)
        {
            await Task.Delay(50);
            view.Handle("answer 1");
        }
        await menu;

        var ticket = Assert.IsType<TradeTicketViewModel>(view.Current);
        Assert.Equal(row.Market.Id, ticket.Market.Id);
        Assert.Equal(Direction.Buy, ticket.Direction);
        return ticket;
    }
}
