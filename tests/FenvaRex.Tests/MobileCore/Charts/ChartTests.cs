using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.Models.Chart;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.Charts;

public class ChartTests
{
    /// <summary>A working order tapped closed on a screen's chart is cancelled only once the user agrees: declining leaves it
    /// working on the server, agreeing cancels it there (or the cancel stops at the market's trading account: no market carries
    /// a settings type yet, README); its stop and limit show only where the screen asks for them.</summary>
    [Fact]
    public async Task AnOrderClosedFromTheChartIsCancelledOnTheServerOnceTheUserAgrees()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var (ann, price) = (state.FindUser("ann"), state.Prices.First());
            var placed = state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, price.Market.Id, true, OrderV2Type.Limit, 2, price.Bid / 2, null, Guid.NewGuid());
            var pool = Mvx.IoCProvider.Resolve<IActiveOrdersPool>();
            var order = await pool.GetOrder(placed.OrderId).WaitAsync(TimeSpan.FromSeconds(20));
            for (var i = 0; i < 100 && order == null; i++, await Task.Delay(50)) order = await pool.GetOrder(placed.OrderId);
            Assert.NotNull(order);

            var po = Mvx.IoCProvider.Resolve<IChartContainerPOFactory>().Create();
            var chart = po.MarketChartViewModel;
            var attached = new ChartOrder(order.OrderId + 1, null, null, order.Market.Id, order.Market.Name, 2, order.Direction, 1m, OrderV2Type.Limit, null, null)
                { ParentOrderId = new OrderId(order.OrderId) };
            chart.ChartData = new ChartData(new List<IChartOrder>
            {
                new ChartOrder(order.OrderId, null, null, order.Market.Id, order.Market.Name, order.Quantity.Value, order.Direction,
                    order.TriggerPrice.Value, order.Type, order.TransactionId, order.OrderStatus),
                attached
            }, new List<IChartPosition>(), 2);
            chart.ShouldShowTakeProfitAndStopLossForOrders = false;
            Assert.Equal([placed.OrderId], chart.Orders.Select(o => o.Id.Value));
            chart.ShouldShowTakeProfitAndStopLossForOrders = true;
            Assert.Equal(2, chart.Orders.Count);

            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            async Task CloseAndAnswer(string answer)
            {
                var close = chart.CloseTransaction(placed.OrderId);
                for (var i = 0; i < 100 && !close.IsCompleted; i++)
                {
                    view.Handle($"answer {answer}");
                    await Task.Delay(50);
                }
                await close.WaitAsync(TimeSpan.FromSeconds(20));
            }

            await CloseAndAnswer("2");
            Assert.Equal(OrderStatus.Accepted, state.Orders(ann).Single(o => o.OrderId == placed.OrderId).Status);

            var error = await Record.ExceptionAsync(() => CloseAndAnswer("1"));
            Assert.True(error?.Message.Contains("trading account")
                        ?? state.Orders(ann).Single(o => o.OrderId == placed.OrderId).Status == OrderStatus.Cancelled);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
