/*
 * Drives the V2 ticket's cash-equity limit and market order types end to end against a server
 * started in-process, then checks what that server's state records. Each test logs in through
 * LogInAsCaraAsync, builds an order type from the app's IoC factories, and starts PlaceOrder. It
 * then polls the view with Until for the order confirmation screen and runs its Submit command.
 * Only after that does it await the placing task. The server is stopped in finally, so a failed
 * assertion still shuts it down.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Tests.MobileCore.TradeV2;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using OrderV2Type = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type;

namespace FenvaRex.Tests;

/// <summary>The V2 ticket's order types, through the app the host starts and the stand-in server.</summary>
public class TradeTicketV2OrderTypesTests
{
    /// <summary>Cara picks the limit order the app's factory builds among the ticket's order types: at price 0 its price box says why it cannot be placed,
    /// none at a good price; placed and confirmed, the limit order waits on the server
    /// at its price; amended, the amend is the cash-equity update session's, and the session takes the order's delivered update.</summary>
    [Fact]
    public async Task ALimitOrderPlacedFromTheOrderTypesWaitsAtItsPriceAndItsAmendIsDeliveredToItsUpdateSession()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (view, market) = await LogInAsCaraAsync(url, state);
            var cara = state.FindUser("cara");
            var limit = Assert.IsType<TradeTicketCashEquityLimitOrderPO>(Mvx.IoCProvider.Resolve<ITradeTicketCashEquityLimitOrderPOFactory>().Create(market));
            var orderTypes = new TradeTicketOrderTypesPO(new CiObservableCollection<ITradeTicketOrderTypePOBase>(new[] { limit }));
            orderTypes.SelectedCollectionItem = orderTypes.CollectionItems.Single(t => t.TransactionType == TransactionTypeV2.Limit);
            // Ten percent under the buy price, rounded to two places: a buy price of 150.00 gives
            // 135.00. A buy limit there sits below the offer, so it is placed but not filled.
            var price = Math.Round(market.MarketPrice.BuyPrice * 0.9m, 2);
            limit.Quantity = 2m;
            // A zero price must fail validation, both as the price box's message and as
            // CanPlaceOrder returning false.
            limit.Price = 0m;
            Assert.Equal(("The price is too low", false), (limit.PriceError, limit.CanPlaceOrder(market)));
            limit.Price = price;
            Assert.Null(limit.PriceError);
            Assert.True(orderTypes.SelectedCollectionItem.CanPlaceOrder(market));
            Assert.Equal(TransactionTypeWithDirectionV2.BuyLimit, orderTypes.GetCurrentTransactionTypeWithDirection(Direction.Buy));

            // Left un-awaited so the test can reach the confirmation screen and submit it first.
            // The 20-second WaitAsync then bounds the wait for the result.
            var placing = orderTypes.SelectedCollectionItem.PlaceOrder(market, Direction.Buy);
            await Until(() => view.Current is TradeOrderV2ConfirmationViewModel);
            Assert.IsType<TradeOrderV2ConfirmationViewModel>(view.Current).SubmitCommand.Execute(null);
            var placed = await placing.WaitAsync(TimeSpan.FromSeconds(20));

            // The server's order is matched to the ticket's order through the transaction id the
            // limit order object holds.
            var order = Assert.Single(state.Orders(cara), o => o.TransactionId == limit.OrderTransactionId);
            Assert.Equal((OrderV2Type.Limit, true, 2m, price, OrderV2ExecutionResult.Success), (order.Type, order.IsBuy, order.Quantity, order.Level, placed.OrderV2ExecutionResult));
            // A successful response yields no error text.
            Assert.Null(orderTypes.SelectedCollectionItem.HandleErrorResponse(placed));

            // Amends the level one unit lower, so the later assertion can tell the amended level
            // from the placed one.
            limit.Price = price - 1;
            // UpdateOrder takes the live order from the active orders pool, matched by the
            // server's order id.
            await limit.UpdateOrder((await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders()).Single(o => o.OrderId == order.OrderId)).WaitAsync(TimeSpan.FromSeconds(20));

            // The amend changes the level but keeps the transaction id, which is the key the
            // session service is looked up by below.
            Assert.Equal((price - 1, limit.OrderTransactionId), (order.Level, order.TransactionId));
            Assert.True(Mvx.IoCProvider.Resolve<IOrderV2SessionService>().TryGetSessionModel(limit.OrderTransactionId, out var model));
            var session = Assert.IsType<CashEquityOrderUpdateSession>(model);
            // The delivery status changes only when the order's update arrives on the stream, so
            // it is polled rather than read once.
            await Until(() => session.DeliveryStatus == DeliveryStatus.Delivered);
            Assert.Equal((order.OrderId, DeliveryStatus.Delivered), (session.ExistingOrderId, session.DeliveryStatus));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cara places the market order the app's factory builds: confirmed, it opens her position on the server under the order's transaction id,
    /// on her current trading account.</summary>
    [Fact]
    public async Task AMarketOrderFromTheAppsFactoryOpensItsPositionOnTheServer()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (view, market) = await LogInAsCaraAsync(url, state);
            var cara = state.FindUser("cara");
            var marketOrder = Mvx.IoCProvider.Resolve<ITradeTicketCashEquityMarketOrderPOFactory>().Create(market, true);
            marketOrder.Quantity = 2m;
            Assert.True(marketOrder.CanPlaceOrder(market));
            // The market order's transaction type carries only the side, Sell, with no order-type
            // suffix as the limit's BuyLimit has.
            Assert.Equal(TransactionTypeWithDirectionV2.Sell, marketOrder.GetTransactionTypeWithDirection(Direction.Sell));

            var placing = marketOrder.PlaceOrder(market, Direction.Buy);
            await Until(() => view.Current is TradeOrderV2ConfirmationViewModel);
            Assert.IsType<TradeOrderV2ConfirmationViewModel>(view.Current).SubmitCommand.Execute(null);
            var placed = await placing.WaitAsync(TimeSpan.FromSeconds(20));

            var position = Assert.Single(state.Positions(cara));
            // The new position and its order are linked on the server through a shared transaction
            // id.
            var order = Assert.Single(state.Orders(cara), o => o.TransactionId == position.TransactionId);
            // The response's order id is cast to int to compare it with the server's order id.
            Assert.Equal((market.Id, true, 2m, OrderV2ExecutionResult.Success, order.OrderId), (position.MarketId, position.IsBuy, position.Quantity, placed.OrderV2ExecutionResult, (int)placed.PlaceOrderV2Response.OrderId));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cara logged in, her V2 order updates subscribed, and the first priced market.</summary>
    private static async Task<(ConsoleView View, IMarket Market)> LogInAsCaraAsync(string url, TradingServer.TradingState state)
    {
        var view = await CashEquityTradeV2Tests.LogInAsync(url, "cara", "cara-pass-1");
        var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
        // Orders V2 updates are subscribed before any test places an order. The fixed one-second
        // delay gives the subscription time to settle.
        await Mvx.IoCProvider.Resolve<IGlobalLSUpdatesService>().SubscribeAccountOrdersV2Async();
        await Task.Delay(1000);
        return (view, market);
    }

    /// <summary>
    /// Polls every 50 ms, up to 200 times (about ten seconds), and returns quietly on timeout. The
    /// assertions that follow report the failure.
    /// </summary>
    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 200 && !condition(); i++)
            await Task.Delay(50);
    }
}
