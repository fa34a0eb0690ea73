using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Portfolio;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using MvvmCross.Presenters;
using MvvmCross.Navigation;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using TradingServer;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class PositionsViewModelTests
{
    [Fact]
    public async Task PortfolioScreensBuiltByTheContainerAfterLogInShowTheServersPositionTradeAndOrder()
    {
        var server = ServerApp.Build(["--urls", "http://127.0.0.1:5050"], tickMilliseconds: 100);
        await server.StartAsync();
        try
        {
            var state = server.Services.GetRequiredService<TradingState>();
            var ann = state.FindUser("ann");
            var marketId = state.Prices.First().Market.Id;
            state.PlaceOrder(ann, 7001011, marketId, true, OrderV2Type.Market, 3, null, null, Guid.NewGuid());
            var order = state.PlaceOrder(ann, 7001011, marketId, true, OrderV2Type.Limit, 2, state.Prices.First().Bid / 2, null, Guid.NewGuid());
            HostStart.Start(new ConsoleView(TextWriter.Null));
            // What follows the shell's navigation is not asserted (as in StartTests).
            await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
            // The pool answers once the log-in's background start has loaded it.
            await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions().WaitAsync(TimeSpan.FromSeconds(20));
            await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));

            var vm = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            var orders = (OrdersViewModel)Mvx.IoCProvider.IoCConstruct(typeof(OrdersViewModel));
            await vm.Initialize();
            // The screens load their history (and the orders screen its working orders) when their views start.
            vm.ViewStart();
            orders.ViewStart();
            for (var i = 0; i < 100 && (orders.IsBusy || !vm.ClosedItems.Any()); i++) await Task.Delay(50);

            var row = Assert.IsType<PositionPO>(Assert.Single(vm.OpenItems));
            var positionId = state.Positions(ann).Single().PositionId;
            Assert.Equal((positionId, marketId, 3m), (row.Position.OrderId, row.MarketId, row.Position.Quantity.Value));
            // The trade that opened it is in the positions screen's history.
            Assert.Equal(positionId, Assert.IsType<ClosedPositionPO>(Assert.Single(vm.ClosedItems)).OrderId);
            Assert.Equal(order.OrderId, Assert.IsType<OrderPO>(Assert.Single(orders.OpenItems)).Order.OrderId);

            // The row's market streams its price after the log-in (the quick close waits for that tick).
            var tick = new TaskCompletionSource<object>();
            row.Position.Market.ValueChanged += (_, change) => tick.TrySetResult(change);
            Assert.NotNull(await tick.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>A shown position's row, subscribed as the heads subscribe the rows they show, shows its profit and loss, which follows the price.</summary>
    [Fact]
    public async Task AShownPositionsRowShowsItsProfitAndLossFollowingThePrice()
    {
        var (app, _, _) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var screen = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await screen.Initialize();
            await ClosePositionTests.Until(() => Task.FromResult(screen.OpenItems.Count() == 1));
            var row = Assert.IsType<PositionPO>(screen.OpenItems.First());

            row.Subscribe();
            await ClosePositionTests.Until(() => Task.FromResult(row.ProfitAndLoss != null));
            var pnl = row.ProfitAndLossValue;
            await ClosePositionTests.Until(() => Task.FromResult(row.ProfitAndLossValue != pnl));
            row.Unsubscribe();
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Two positions on one market (buys of 3 and 2): the netted view switched on (picked in the bar's more menu) shows one row for
    /// the market with their summed quantity, its "SL" and "TP" labels and a profit and loss that follows its positions' live one; its close opens the close page with the
    /// market's positions, its edit their details; switched off, the two positions' rows show again.</summary>
    [Fact]
    public async Task TheNettedViewShowsOneRowPerMarketAndSwitchesBack()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var ann = state.FindUser("ann");
            await Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.TradeV2.Interfaces.IGlobalLSUpdatesService>().SubscribeAccountOrdersV2Async();
            await Task.Delay(1000);
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, position.Market.Id, true, OrderV2Type.Market, 2, null, null, Guid.NewGuid());
            var pool = Mvx.IoCProvider.Resolve<IOpenPositionsPool>();
            await ClosePositionTests.Until(async () => (await pool.GetOpenPositions()).Count() == 2);
            var screen = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await screen.Initialize();
            await ClosePositionTests.Until(() => Task.FromResult(screen.OpenItems.Count() == 2));
            // The positions' profit and loss comes once their rows are subscribed; the market's row, subscribed, follows it.
            var market = (PositionsAggregatePO)screen.OpenPositions.Single();
            market.Subscribe();
            await ClosePositionTests.Until(async () => (await pool.GetOpenPositions()).All(p => p.LastValue?.ProfitAndLoss.Value is not (null or 0)));
            await ClosePositionTests.Until(() => Task.FromResult(market.FormattedProfitAndLoss == market.PositionsAggregate.ProfitAndLossValue.FormattedWithoutCurrency
                && market.PositionsAggregate.ProfitAndLossValue.Value != 0));
            screen.ViewResume();

            await PickFromTheMoreMenuAsync(screen, OpenPositionsMoreMenuAction.SwitchAggregationTypeOption);
            var netted = Assert.IsType<PositionsAggregatePO>(Assert.Single(screen.OpenItems));
            Assert.Equal((position.Market.Id, 5m, 2, "SL", "TP"), (netted.MarketId, netted.Quantity.Value, netted.Positions.Count, netted.StopShortText, netted.LimitShortText));
            Assert.Same(screen.OpenPositions.Single(), netted);
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            await ((IMvxAsyncCommand<FenvaRex.Mobile.Core.PresentationObjects.Abstraction.IPOBase>)netted.CloseAggregatePositionsCommand).ExecuteAsync(netted).WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal(netted.OrderIds.Order(), Assert.IsType<FenvaRex.Mobile.Core.ViewModels.Positions.ClosePositionViewModel>(view.Current).PositionsToClose.Select(p => p.OrderId).Order());
            await ((IMvxAsyncCommand<IPositionsAggregatePO>)netted.NavigateToPositionCommand).ExecuteAsync(netted).WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal(5m, Assert.IsType<FenvaRex.Mobile.Core.ViewModels.Positions.PositionDetailsViewModel>(view.Current).Quantity);
            // The screens opened go before the server does (left shown, the details ask it for their position on an orders change).
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Close(view.Current);
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Close(view.Current);

            await screen.SwitchNettedViewCommand.ExecuteAsync();
            Assert.Equal(netted.OrderIds.Order(), screen.OpenItems.Select(item => Assert.IsType<PositionPO>(item).OrderId).Order());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The positions tab's more menu (its TopMenu, as the heads call it): its close all closes the open position on the server
    /// and ends with its result shown.</summary>
    [Fact]
    public async Task TheMoreMenusCloseAllClosesThePositionsAndShowsItsResult()
    {
        var (app, state, _) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var snackbars = new List<string>();
            using var token = Mvx.IoCProvider.Resolve<MvvmCross.Plugin.Messenger.IMvxMessenger>().Subscribe<FenvaRex.Mobile.Core.Messenger.Messages.SnackbarMessage>(
                m => { lock (snackbars) snackbars.Add(m.SnackbarPayload?.Message); }, MvvmCross.Plugin.Messenger.MvxReference.Strong);
            var screen = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await screen.Initialize();
            screen.ViewStart();
            await ClosePositionTests.Until(() => Task.FromResult(screen.OpenItems.Any()));

            await PickFromTheMoreMenuAsync(screen, PortfolioItemMoreMenuActionBase<FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio.OpenPositionsMoreMenuParams>.CloseAllOptions);
            await ClosePositionTests.Until(() => Task.FromResult(!state.Positions(state.FindUser("ann")).Any()));
            await ClosePositionTests.Until(() => Task.FromResult(snackbars.Contains("All positions closed")));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A Bear knockout position gains as the price falls: open, its profit or loss at a price above its open is a loss; closed, its close's row on the positions screen shows the fall from its
    /// open's price to its close's times its size as its realised profit or loss (a loss when the price rose).</summary>
    [Fact]
    public async Task AClosedBearKnockoutsRealisedProfitAndLossIsThePricesFall()
    {
        var (app, _, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync(bullBear: "Bear");
        try
        {
            Assert.True(position.CalculateProfitAndLoss(position.OpenPrice.Value + 1).Value < 0);
            await Mvx.IoCProvider.Resolve<IClosePositionAction>().ExecuteGuarded(Mvx.IoCProvider.Resolve<IPositionsAggregateFactory>().Create([position])).WaitAsync(TimeSpan.FromSeconds(20));
            await ClosePositionTests.Until(async () => (await Mvx.IoCProvider.Resolve<ITradesHistoryPool>().GetTradeHistory()).Count == 2);
            var screen = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await screen.Initialize();
            screen.ViewStart();
            await ClosePositionTests.Until(() => Task.FromResult(screen.ClosedItems.Count() == 2));
            var rows = screen.ClosedItems.Cast<ClosedPositionPO>().ToList();
            var (open, close) = (rows.Single(r => r.Direction == FenvaRex.Domain.Enums.Direction.Buy), rows.Single(r => r.Direction == FenvaRex.Domain.Enums.Direction.Sell));
            Assert.Equal((open.Price.Value - close.Price.Value) * 3, close.RealisedProfitAndLoss.Value);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The positions screen shown, a position's details opened over it and closed: back on the screen, its row and its
    /// history's row show again, and it is no longer busy.</summary>
    [Fact]
    public async Task BackOnThePositionsScreenItsRowsShowAgain()
    {
        var (app, _, _) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            await navigation.Navigate(typeof(PositionsViewModel));
            var screen = Assert.IsType<PositionsViewModel>(view.Current);
            await ClosePositionTests.Until(() => Task.FromResult(screen.ClosedItems.Count() == 1 && screen.OpenItems.Count() == 1));
            var row = Assert.IsType<PositionPO>(screen.OpenItems.First());
            await ((IMvxAsyncCommand<IPositionPO>)row.EditPositionCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));

            await navigation.Close(view.Current);
            Assert.Same(screen, view.Current);
            await ClosePositionTests.Until(() => Task.FromResult(screen.ClosedItems.Count() == 1 && screen.OpenItems.Count() == 1 && !screen.IsBusy));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The positions tab's more menu (its TopMenu, as the heads call it) opened, and the option picked.</summary>
    private static async Task PickFromTheMoreMenuAsync(PositionsViewModel screen, int option)
    {
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
        var menu = ((IMvxAsyncCommand)screen.TopMenu[NavigationActionItemType.PortfolioOpenPositionsMore].Command).ExecuteAsync();
        for (var i = 0; i < 100 && !menu.IsCompleted; i++)
        {
            view.Handle($"answer {option}");
            await Task.Delay(50);
        }
        await menu.WaitAsync(TimeSpan.FromSeconds(20));
    }
}
