/*
 * Runs the order screens against the streaming server's in-memory state. Each test starts the
 * server, places or prepares orders for the user ann on a CFD market, and logs in through the
 * container's log-in action. It then drives view models, actions and console input, and reads
 * results back from the server state's order list and from captured console output. LogInAsync
 * starts the host, so it must come before any container resolve. OrderScreen fakes an order screen
 * whose getters return fixed values.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderStatus = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderStatus;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class OrderDetailsAndCreateOrderTests
{
    /// <summary>A working order's row in the orders list opens its details screen (built by the container); a new level entered there
    /// reaches the server as the order's update, with no error told (any offer to enable notifications put off), and the screen's cancel of its order (as the Android head binds it), once agreed to, cancels the order on the server and tells it as deleted.</summary>
    [Fact]
    public async Task AnOrdersRowOpensItsDetailsWhoseLevelUpdateAndCancelReachTheServer()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (ann, price) = (state.FindUser("ann"), state.Prices.First(p => p.Market.SettingsType == "CFD"));
            // Places a limit buy of 2 at half the bid, rounded to two places; a bid of 7400.5
            // gives 3700.25.
            var order = state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, price.Market.Id, true, OrderV2Type.Limit, 2, Math.Round(price.Bid / 2, 2), null, Guid.NewGuid());
            var output = new ConsoleOutput();
            await LogInAsync(url, output.Writer);
            var orders = await OpenOrdersAsync();
            var row = Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems));
            Assert.Equal(MarketSettingsType.CFD, row.MarketSettingsType);

            // The command is cast to its async form so the test can await it, with the row itself
            // as the parameter.
            await Assert.IsAssignableFrom<IMvxAsyncCommand<IPOBase>>(row.EditOrderCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var details = Assert.IsType<OrderDetailsViewModel>(view.Current);
            // The details screen must start from the level the order was placed at.
            Assert.Equal(order.Level, details.OrderPrice);
            Assert.True(details.MarketPO.Subscribed);

            // A third of the bid differs from the placed level; 7400.5 gives 2466.83.
            var level = Math.Round(price.Bid / 3, 2);
            details.OrderPrice = level;
            var update = details.UpdateOrderCommand.ExecuteAsync();
            for (var i = 0; i < 100 && !update.IsCompleted; i++)
            {
                // Answering on every poll also catches a dialog that appears late; the loop ends
                // once the update completes or after 100 rounds.
                view.Handle("answer 2");
                await Task.Delay(50);
            }
            await update.WaitAsync(TimeSpan.FromSeconds(20));
            // The update is checked on the server's stored order, not on the screen.
            Assert.Equal(level, state.Orders(ann).Single(o => o.OrderId == order.OrderId).Level);
            // The console output must carry no error line from the update.
            Assert.DoesNotContain("Error while", output.ToString());

            var cancel = details.CancelOrderCommand.ExecuteAsync(details.Order);
            for (var i = 0; i < 100 && !cancel.IsCompleted; i++)
            {
                // The first answer agrees to the cancel; it repeats until the cancel task
                // completes.
                view.Handle("answer 1");
                await Task.Delay(50);
            }
            await cancel.WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal(OrderStatus.Cancelled, state.Orders(ann).Single(o => o.OrderId == order.OrderId).Status);
            // The snackbar text can come after the cancel completes, so its appearance is polled
            // for up to five seconds.
            for (var i = 0; i < 100 && !output.ToString().Contains("(snackbar) Order deleted"); i++) await Task.Delay(50);
            Assert.Contains("(snackbar) Order deleted", output.ToString());
            Assert.DoesNotContain("The order could not be cancelled.", output.ToString());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The portfolio's orders tab opened as the console opens it (`row 2`), an order's details opened from its row and left by
    /// the console's back: no error, and the orders tab, shown again, lists its row again.</summary>
    [Fact]
    public async Task BackFromAnOrdersDetailsShowsTheOrdersRowsAgain()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (ann, price) = (state.FindUser("ann"), state.Prices.First(p => p.Market.SettingsType == "CFD"));
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, price.Market.Id, true, OrderV2Type.Limit, 2, Math.Round(price.Bid / 2, 2), null, Guid.NewGuid());
            await LogInAsync(url);
            // Waits for the active orders to load before navigating, so the orders tab has rows to
            // show.
            await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));
            await Mvx.IoCProvider.Resolve<INavigateToOrdersAction>().ExecuteGuarded();
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            // The console command selects the portfolio's orders tab, which the next line requires
            // as the current screen.
            view.Handle("row 2");
            var orders = Assert.IsType<OrdersViewModel>(view.Current);
            for (var i = 0; i < 100 && !orders.OpenItems.Any(); i++) await Task.Delay(50);
            var row = Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems));
            await Assert.IsAssignableFrom<IMvxAsyncCommand<IPOBase>>(row.EditOrderCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
            Assert.IsType<OrderDetailsViewModel>(view.Current);

            view.Handle("back");
            // Back must return the orders screen at once, as the same instance.
            Assert.Same(orders, view.Current);
            // The rows are polled for again because the list can refill after the screen returns.
            for (var i = 0; i < 100 && !orders.OpenItems.Any(); i++) await Task.Delay(50);
            // Orders are matched by id, since the listed row may be a new object.
            Assert.Equal(row.Order.OrderId, Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems)).Order.OrderId);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The container's create-order action sends the order screen's values (market, direction, quantity, level, expiry)
    /// to the server, which places a buy above the price as a stop; the order then shows in the orders list.</summary>
    [Fact]
    public async Task AnOrderCreatedByTheContainersActionIsPlacedOnTheServerAndListed()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (ann, price) = (state.FindUser("ann"), state.Prices.First(p => p.Market.SettingsType == "CFD"));
            await LogInAsync(url);
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(price.Market.Id);
            var expiry = Mvx.IoCProvider.Resolve<IOrderExpirationTypeOptionFactory>()
                .CreateWithCancelledAndTimeOptions(OrderApplicability.GoodTillCancelled, "GoodTillCanceledOrTime", null, true, false);
            var level = Math.Round(price.Offer * 1.5m, 2);
            var screen = OrderScreen<IEditOrderViewModel>(market, level, expiry);

            await Mvx.IoCProvider.Resolve<ICreateOrderAction>().ExecuteGuarded(screen).WaitAsync(TimeSpan.FromSeconds(20));

            var order = Assert.Single(state.Orders(ann));
            // The level is cast to decimal? so the tuple matches the order's nullable level.
            Assert.Equal((market.Id, OrderV2Type.Stop, 2m, (decimal?)level), (order.MarketId, order.Type, order.Quantity, order.Level));
            var orders = await OpenOrdersAsync();
            Assert.Equal(order.OrderId, Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems)).Order.OrderId);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>An order placed from a ticket asks for its confirmation first (on in the client's preferences); declined, nothing
    /// reaches the server and the action ends quietly (no error told) with no order.</summary>
    [Fact]
    public async Task AnOrderWhoseConfirmationIsDeclinedIsNotPlaced()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (ann, price) = (state.FindUser("ann"), state.Prices.First(p => p.Market.SettingsType == "CFD"));
            // The preference is set on the server's user before the log-in.
            ann.Preferences[FenvaRex.Mobile.Core.Common.PreferenceKeys.ClientTERMS_SHOW_ORDER_CONFIRM] = "True";
            await LogInAsync(url);
            var asked = new List<IShowTradeOrderConfirmationMessageActionParams>();
            // Registering this fake after log-in puts it in place of the container's confirmation
            // action; it records its parameters and returns false, which counts as declined.
            Mvx.IoCProvider.RegisterSingleton(Fake<IShowTradeOrderConfirmationMessageAction>.Of((m, a) =>
            {
                asked.Add((IShowTradeOrderConfirmationMessageActionParams)a[0]);
                return Task.FromResult(false);
            }));
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(price.Market.Id);
            var expiry = Mvx.IoCProvider.Resolve<IOrderExpirationTypeOptionFactory>()
                .CreateWithCancelledAndTimeOptions(OrderApplicability.GoodTillCancelled, "GoodTillCanceledOrTime", null, true, false);

            var errors = new List<ExceptionMessage>();
            // A strong reference keeps the subscription alive for the whole test, and the using
            // disposes it at the end.
            using var subscription = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<ExceptionMessage>(errors.Add, MvxReference.Strong);
            // Faking the ticket interface makes the screen a trade ticket as well as an order
            // screen.
            var placed = await Mvx.IoCProvider.Resolve<ICreateOrderAction>()
                .ExecuteGuarded(OrderScreen<ITicketOrderScreen>(market, Math.Round(price.Offer * 1.5m, 2), expiry)).WaitAsync(TimeSpan.FromSeconds(20));

            // A declined confirmation makes the action return null rather than an order.
            Assert.Null(placed);
            Assert.Equal(market.Id, Assert.Single(asked).TransactionRequest.Market.Id);
            Assert.Empty(state.Orders(ann));
            // No exception message may be published, so the decline ends quietly.
            Assert.Empty(errors);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The order screen of a ticket.</summary>
    public interface ITicketOrderScreen : IEditOrderViewModel, ITradeTicketViewModelBase
    {
    }

    /// <summary>An order screen holding a buy of 2 at the level, with its expiry.</summary>
    private static T OrderScreen<T>(FenvaRex.Domain.Models.Interfaces.IMarket market, decimal level, IOrderExpirationTypeOption expiry) where T : IEditOrderViewModel =>
        Fake<T>.Of((m, _) => m.Name switch
        {
            "get_Market" => market,
            "get_Direction" => Direction.Buy,
            "get_Quantity" => (decimal?)2m,
            "get_OrderPrice" => (decimal?)level,
            "get_ExpirationTypeOption" => expiry,
            _ => null,
        });

    /// <summary>The app started and logged in as ann on the stand-in server.</summary>
    private static async Task LogInAsync(string url, TextWriter output = null)
    {
        // With no writer given, the console output is discarded.
        HostStart.Start(new ConsoleView(output ?? TextWriter.Null));
        Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
        MarketPricesAndCloseTests.ClearMarketCaches();
        // Record.ExceptionAsync absorbs any log-in failure, so a failed log-in shows up only in
        // later assertions.
        await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
    }

    /// <summary>The portfolio's orders tab shown with its rows loaded.</summary>
    internal static async Task<OrdersViewModel> OpenOrdersAsync()
    {
        // The 20-second wait makes sure the active orders are loaded before the tab opens.
        await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));
        await Mvx.IoCProvider.Resolve<INavigateToOrdersAction>().ExecuteGuarded();
        // The console view also serves as the dialog service, which reports the current page's
        // view model; that must be the portfolio.
        var portfolio = Assert.IsType<PortfolioViewModel>(await ((ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>()).GetCurrentPageViewModel());
        var orders = (OrdersViewModel)portfolio.OrdersViewModel;
        // ViewStart is called directly so the tab loads its rows as if it were shown.
        orders.ViewStart();
        // Returns after about five seconds even if the list is still empty, leaving callers to
        // assert on it.
        for (var i = 0; i < 100 && !orders.OpenItems.Any(); i++) await Task.Delay(50);
        return orders;
    }
}
