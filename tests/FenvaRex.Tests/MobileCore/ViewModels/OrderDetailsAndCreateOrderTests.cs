using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class OrderDetailsAndCreateOrderTests
{
    /// <summary>A working order's row in the orders list opens its details screen (built by the container); a new level entered there
    /// reaches the server as the order's update, and the screen's cancel, once agreed to, cancels the order on the server.</summary>
    [Fact]
    public async Task AnOrdersRowOpensItsDetailsWhoseLevelUpdateAndCancelReachTheServer()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (ann, price) = (state.FindUser("ann"), state.Prices.First(p => p.Market.SettingsType == "CFD"));
            var order = state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, price.Market.Id, true, OrderV2Type.Limit, 2, Math.Round(price.Bid / 2, 2), null, Guid.NewGuid());
            var orders = await OpenOrdersAsync(url);
            var row = Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems));

            await Assert.IsAssignableFrom<IMvxAsyncCommand<IPOBase>>(row.EditOrderCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var details = Assert.IsType<OrderDetailsViewModel>(view.Current);
            Assert.Equal(order.Level, details.OrderPrice);

            var level = Math.Round(price.Bid / 3, 2);
            details.OrderPrice = level;
            await details.UpdateOrderCommand.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal(level, state.Orders(ann).Single(o => o.OrderId == order.OrderId).Level);

            var cancel = details.CancelOrderCommand.ExecuteAsync(row);
            for (var i = 0; i < 100 && !cancel.IsCompleted; i++)
            {
                view.Handle("answer 1");
                await Task.Delay(50);
            }
            await cancel.WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal(OrderStatus.Cancelled, state.Orders(ann).Single(o => o.OrderId == order.OrderId).Status);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The app logged in to the stand-in server with the portfolio's orders tab shown and its rows loaded.</summary>
    internal static async Task<OrdersViewModel> OpenOrdersAsync(string url)
    {
        HostStart.Start(new ConsoleView(TextWriter.Null));
        Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
        MarketPricesAndCloseTests.ClearMarketCaches();
        await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
        await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));
        await Mvx.IoCProvider.Resolve<INavigateToOrdersAction>().ExecuteGuarded();
        var portfolio = Assert.IsType<PortfolioViewModel>(await ((ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>()).GetCurrentPageViewModel());
        var orders = (OrdersViewModel)portfolio.OrdersViewModel;
        orders.ViewStart();
        for (var i = 0; i < 100 && !orders.OpenItems.Any(); i++) await Task.Delay(50);
        return orders;
    }
}
