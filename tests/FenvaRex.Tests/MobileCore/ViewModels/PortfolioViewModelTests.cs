/*
 * Runs the portfolio screen end to end against a streaming test server. It seeds orders for one
 * user, points the app's REST clients and config at the server, logs in and navigates to the
 * orders. It then checks the orders tab's pause, resume and cancel-all, and the positions tab's
 * close-all, against the server's state. CloseAllAsync picks each menu option by feeding "answer"
 * input to the console view that serves as the dialog service.
 */
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Portfolio;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Tests.MobileCore;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class PortfolioViewModelTests
{
    /// <summary>Navigating to the orders opens the container-built portfolio with its positions and orders tabs on the orders tab
    /// (through the tabs manager), whose rows come back when the tab resumes after a pause; picking cancel-all in the orders tab's more menu
    /// (its bar's item) cancels the shown orders, and close-all in the positions tab's closes the shown positions.</summary>
    [Fact]
    public async Task PortfolioOpensOnTheOrdersTabWhoseMoreMenusCancelAllOrdersAndCloseAllPositions()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (ann, price) = (state.FindUser("ann"), state.Prices.First(p => p.Market.SettingsType == "CFD"));
            // A buy limit at half the bid stays working, so it is the one row the orders tab is
            // expected to list.
            var order = state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, price.Market.Id, true, OrderV2Type.Limit, 2, price.Bid / 2, null, Guid.NewGuid());
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, price.Market.Id, true, OrderV2Type.Market, 3, null, null, Guid.NewGuid());
            // The console view writes to TextWriter.Null, so its output is dropped; it is resolved
            // below as the dialog service.
            HostStart.Start(new ConsoleView(TextWriter.Null));
            // The clients and the config key must point at the test server before the log-in,
            // which uses them.
            Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
            ((IDictionary<string, string>)Mvx.IoCProvider.Resolve<IConfigService>().Current)[FenvaRex.Mobile.Core.Config.ConfigKeys.Urls.Dralelia] = url;
            MarketPricesAndCloseTests.ClearMarketCaches();
            // Any exception from the log-in is recorded and ignored; the pool wait below is what
            // the rest relies on.
            await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
            // The active orders pool answers once the log-in has loaded it, within 20 seconds or
            // the wait throws.
            await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));

            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            await Mvx.IoCProvider.Resolve<INavigateToOrdersAction>().ExecuteGuarded();
            var vm = Assert.IsType<PortfolioViewModel>(await view.GetCurrentPageViewModel());
            Assert.Equal([vm.PositionsViewModel, vm.OrdersViewModel], vm.CollectionItems);
            Assert.Same(vm.OrdersViewModel, vm.CurrentItem);

            var orders = (OrdersViewModel)vm.OrdersViewModel;
            orders.ViewStart();
            // Polls up to 100 times at 50 ms, about 5 seconds, for the rows to arrive.
            for (var i = 0; i < 100 && !orders.OpenItems.Any(); i++) await Task.Delay(50);
            Assert.Equal(order.OrderId, Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems)).Order.OrderId);
            // Pausing the tab clears its rows; resuming it shows the working order again.
            orders.ViewPause();
            // The pause empties the rows at once, with no wait.
            Assert.Empty(orders.OpenItems);
            orders.ViewResume();
            for (var i = 0; i < 100 && !orders.OpenItems.Any(); i++) await Task.Delay(50);
            Assert.Equal(order.OrderId, Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems)).Order.OrderId);
            // The limit order is the only one listed, so cancel-all must leave it Cancelled at the
            // server.
            await CloseAllAsync(orders.TopMenu[NavigationActionItemType.PortfolioActiveOrdersMore], view);
            Assert.Equal(OrderStatus.Cancelled, state.Orders(ann).Single(o => o.OrderId == order.OrderId).Status);

            var positions = (PositionsViewModel)vm.PositionsViewModel;
            positions.ViewResume();
            for (var i = 0; i < 100 && !positions.OpenItems.Any(); i++) await Task.Delay(50);
            await CloseAllAsync(positions.TopMenu[NavigationActionItemType.PortfolioOpenPositionsMore], view);
            Assert.Empty(state.Positions(ann));

            // The default tab is the positions tab, even though the orders tab was current until
            // now.
            vm.SetToDefaultViewModel();
            Assert.Same(vm.PositionsViewModel, vm.CurrentItem);
        }
        finally
        {
            // Stopping is bounded by a one-second token and runs even when an assertion fails.
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The bar's more menu shown, close-all picked in it.</summary>
    private static async Task CloseAllAsync(NavigationActionItem more, ConsoleView view)
    {
        // Started without awaiting, since the command only finishes once its menu is answered.
        var menu = ((IMvxAsyncCommand)more.Command).ExecuteAsync();
        for (var i = 0; i < 100 && !menu.IsCompleted; i++)
        {
            // Resent every 50 ms, up to 100 times, because the menu may not be showing when the
            // first answer arrives.
            view.Handle($"answer {PortfolioItemMoreMenuActionBase<PortfolioItemMoreMenuParams>.CloseAllOptions}");
            await Task.Delay(50);
        }
        // Gives the command up to 20 seconds more to finish, throwing TimeoutException otherwise.
        await menu.WaitAsync(TimeSpan.FromSeconds(20));
    }
}
