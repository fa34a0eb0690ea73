using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class OrdersTabResumeTests
{
    /// <summary>Pausing the container-built orders tab clears its rows; resuming it shows the working order again.</summary>
    [Fact]
    public async Task AResumedOrdersTabShowsItsWorkingOrdersAgain()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (ann, price) = (state.FindUser("ann"), state.Prices.First());
            var order = state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, price.Market.Id, true, OrderV2Type.Limit, 2, price.Bid / 2, null, Guid.NewGuid());
            HostStart.Start(new ConsoleView(TextWriter.Null));
            Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
            await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
            await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));
            var orders = (OrdersViewModel)Mvx.IoCProvider.IoCConstruct(typeof(OrdersViewModel));
            orders.ViewStart();
            for (var i = 0; i < 100 && !orders.OpenItems.Any(); i++) await Task.Delay(50);

            Assert.Single(orders.OpenItems);
            orders.ViewPause();
            Assert.Empty(orders.OpenItems);
            orders.ViewResume();
            for (var i = 0; i < 100 && !orders.OpenItems.Any(); i++) await Task.Delay(50);

            Assert.Equal(order.OrderId, Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems)).Order.OrderId);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
