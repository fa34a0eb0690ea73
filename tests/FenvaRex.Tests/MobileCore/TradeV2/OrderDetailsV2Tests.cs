using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.TradeV2;

/// <summary>The V2 order details screen, reached as the app routes a cash-equity user's order row to it.</summary>
public class OrderDetailsV2Tests
{
    /// <summary>Cara, a cash-equity user, selects her limit order's row in the orders list: the app opens the V2 order details (not the
    /// V1 screen) on the order's market, its limit tab selected and filled with the order's level and quantity (nothing to update while
    /// unchanged), its chart drawing the order; its cancel, once agreed to, cancels the order on the server and ends when the app is told of it.</summary>
    [Fact]
    public async Task ACashEquityOrdersRowOpensTheV2DetailsWhoseCancelReachesTheServer()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (view, details, cara, order, price, level) = await OpenCarasOrderAsync(state, url);
            Assert.Equal((order.OrderId, price.Market.Id), (details.Order.OrderId, details.Market.Id));
            var limit = Assert.IsAssignableFrom<ITradeTicketCashEquityLimitOrderPO>(details.OrderDetailsOrderTypesPO.SelectedCollectionItem);
            Assert.Equal(((decimal?)level, (decimal?)4m, true), (limit.Price, limit.Quantity, limit.EditEnabled));
            Assert.False(details.UpdateOrderCommand.CanExecute(null));

            // Its chart, prepared on the screen, draws the order at its level and no position.
            var prepareChart = Mvx.IoCProvider.Resolve<IPrepareChartDataOnOrderDetailsV2Action>();
            ((IExecutionContextHolder)prepareChart).ExecutionContext.Attach(ExecutionContextKeys.DataContext, details);
            await prepareChart.ExecuteGuarded().WaitAsync(TimeSpan.FromSeconds(20));
            var chartOrder = Assert.Single(details.MarketChartViewModel.ChartData.Orders);
            Assert.Equal((4m, level), (chartOrder.Quantity, chartOrder.Price));
            Assert.Empty(details.MarketChartViewModel.ChartData.Positions);

            // Its cancel asks first; the second button agrees to it.
            var cancel = details.CancelOrderCommand.ExecuteAsync();
            for (var i = 0; i < 200 && !cancel.IsCompleted; i++)
            {
                view.Handle("answer 2");
                await Task.Delay(50);
            }
            await cancel.WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal(OrderStatus.Cancelled, state.Orders(cara).Single(o => o.OrderId == order.OrderId).Status);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cara's V2 order details: a new level on the order's limit tab, updated, reaches the server as the order's level.</summary>
    [Fact]
    public async Task AV2OrdersNewLevelReachesTheServer()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (_, details, cara, order, _, level) = await OpenCarasOrderAsync(state, url);
            var limit = Assert.IsAssignableFrom<ITradeTicketCashEquityLimitOrderPO>(details.OrderDetailsOrderTypesPO.SelectedCollectionItem);
            limit.Price = level - 1;
            await details.UpdateOrderCommand.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            for (var i = 0; i < 100 && state.Orders(cara).Single(o => o.OrderId == order.OrderId).Level != level - 1; i++) await Task.Delay(50);
            Assert.Equal(level - 1, state.Orders(cara).Single(o => o.OrderId == order.OrderId).Level);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cara's V2 order's row in the orders list cancels it as its edit opens it, the V2 way: once agreed to, the cancel reaches
    /// the server.</summary>
    [Fact]
    public async Task ACashEquityOrdersRowCancelReachesTheServer()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (view, row, cara, order, _, _) = await OpenCarasOrdersRowAsync(state, url);
            var cancel = Assert.IsAssignableFrom<IMvxAsyncCommand<IOrderPO>>(row.CancelOrderCommand).ExecuteAsync(row);
            for (var i = 0; i < 200 && !cancel.IsCompleted; i++, await Task.Delay(50)) view.Handle("answer 2");
            await cancel.WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal(OrderStatus.Cancelled, state.Orders(cara).Single(o => o.OrderId == order.OrderId).Status);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cara's limit order placed on the server, and its V2 details opened from its row in the orders list once the app hears her orders.</summary>
    private static async Task<(FenvaRex.Host.ConsoleView View, OrderDetailsV2ViewModel Details, TradingServer.User Cara, TradingServer.Order Order,
        TradingServer.MarketPrice Price, decimal Level)> OpenCarasOrderAsync(TradingServer.TradingState state, string url)
    {
        var (view, row, cara, order, price, level) = await OpenCarasOrdersRowAsync(state, url);
        await Assert.IsAssignableFrom<IMvxAsyncCommand<IPOBase>>(row.EditOrderCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));

        var details = Assert.IsType<OrderDetailsV2ViewModel>(view.Current);
        for (var i = 0; i < 200 && details.OrderDetailsOrderTypesPO is null; i++) await Task.Delay(50);
        return (view, details, cara, order, price, level);
    }

    /// <summary>Cara's limit order placed on the server, and its row in the orders list once the app hears her orders.</summary>
    private static async Task<(FenvaRex.Host.ConsoleView View, OrderPO Row, TradingServer.User Cara, TradingServer.Order Order,
        TradingServer.MarketPrice Price, decimal Level)> OpenCarasOrdersRowAsync(TradingServer.TradingState state, string url)
    {
        var cara = state.FindUser("cara");
        var price = state.Prices.First();
        var level = Math.Round(price.Bid / 2, 2);
        var order = state.PlaceOrder(cara, cara.TradingAccounts[0].TradingAccountId, price.Market.Id, true, OrderV2Type.Limit, 4m, level, null, Guid.NewGuid());
        var view = await CashEquityTradeV2Tests.LogInAsync(url, "cara", "cara-pass-1");

        // The app listens to the account's orders once its background start is done: until then the server's changes are not heard.
        var listening = new TaskCompletionSource();
        Mvx.IoCProvider.Resolve<IGlobalLSUpdatesService>().Delivered += (_, _) => listening.TrySetResult();
        for (var i = 0; i < 100 && !listening.Task.IsCompleted; i++)
        {
            state.AmendOrder(cara, order.OrderId, level, 4m, Guid.NewGuid());
            await Task.Delay(100);
        }

        await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));
        await Mvx.IoCProvider.Resolve<INavigateToOrdersAction>().ExecuteGuarded();
        var orders = (OrdersViewModel)Assert.IsType<PortfolioViewModel>(await view.GetCurrentPageViewModel()).OrdersViewModel;
        orders.ViewStart();
        for (var i = 0; i < 100 && !orders.OpenItems.Any(); i++) await Task.Delay(50);
        return (view, Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems)), cara, order, price, level);
    }
}
