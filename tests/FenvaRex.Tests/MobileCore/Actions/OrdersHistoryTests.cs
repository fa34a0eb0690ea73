/*
 * Checks that the orders history action turns the pool's stop-limit order history into
 * closed-order rows on the view model. A ClosedOrderPOMap is registered with invariant number
 * formatting. The action gets a pool fake that returns one cancelled Gold sell limit order, and a
 * view model fake that captures the list passed to ReplaceClosedOrders. The action finds that view
 * model through an execution context, and the test asserts the captured row's fields.
 */
using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Maps;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using ExecutionContext = FenvaRex.Mobile.Core.ExecutionContextInfrastructure.ExecutionContext;

namespace FenvaRex.Tests.MobileCore;

public partial class ActionsTests
{
    [Fact]
    public async Task OrdersHistoryListShowsThePoolsStopLimitHistoryAsClosedOrderRows()
    {
        // The formatter is set through a static extension, so it stays in effect for every later
        // test in the process.
        FenvaRex.Domain.Extensions.DecimalFormatterExtension.SetImplementation(new FormattedDecimalFactoryTests.InvariantFormatter());
        // The culture fake returns the invariant format, so 1.25 is formatted with a point
        // whatever the machine's culture.
        var decimals = new FormattedDecimalFactory(F<FenvaRex.Domain.Interfaces.IPlatformCulture>(("GetNumberFormatInfo", _ => System.Globalization.NumberFormatInfo.InvariantInfo)), null);
        // The map must be registered before the action runs, because the Mapper passed to the
        // action relies on it to build the rows.
        new ClosedOrderPOMap(decimals, new TransactionService(decimals, null), null).Register();
        // Two price decimal places together with the price 1.25m give the expected "1.25".
        var market = F<IMarket>(("get_Name", _ => "Gold"), ("get_PriceDecimalPlaces", _ => (int?)2));
        var order = F<IStopLimitOrderHistory>(("get_OrderId", _ => "77"), ("get_Market", _ => market), ("get_OrderStatus", _ => FenvaRex.Domain.Enums.OrderStatus.Cancelled),
            ("get_OrderType", _ => OrderV2Type.Limit), ("get_OrderDirection", _ => Direction.Sell), ("get_Price", _ => (decimal?)1.25m));
        IList<IClosedOrderPO> rows = null;
        var vm = F<IOrdersViewModel>(("ReplaceClosedOrders", a => { rows = (IList<IClosedOrderPO>)a[0]; return Task.CompletedTask; }));
        var action = Guarded(new InitializeOrdersHistoryAction(F<IOrdersHistoryPool>(("GetStopLimitOrderHistory", _ => Task.FromResult<IList<IStopLimitOrderHistory>>([order]))), new Mapper()));
        // The action reaches the view model only through its injected context, via the DataContext
        // key; without the attach, rows stays null.
        var context = new ExecutionContext();
        ((IInjector<IExecutionContext>)action).Inject(context);
        context.Attach(ExecutionContextKeys.DataContext, vm);

        await action.ExecuteGuarded();

        var row = Assert.Single(rows);
        // The label "Sell Limit" is built from the order's direction and type, in that order.
        Assert.Equal(("77", "Gold", FenvaRex.Domain.Enums.OrderStatus.Cancelled, "1.25", "Sell Limit"), (row.OrderId, row.MarketName, row.Status, row.Price.FormattedValue, row.OrderTypeLabel));
    }
}
