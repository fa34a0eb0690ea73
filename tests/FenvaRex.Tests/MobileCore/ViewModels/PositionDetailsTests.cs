using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Host;
using MvvmCross;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class PositionDetailsTests
{
    /// <summary>A stop placed on the position at the server while its details are open shows once the screen refreshes its position (as it
    /// does on resuming and on a restored connection): its stop-loss option holds the stop's order and level, with nothing to submit.</summary>
    [Fact]
    public async Task ARefreshOfTheDetailsShowsAStopPlacedOnTheServer()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var vm = await OpenDetailsAsync(position);
            Assert.Null(vm.StopLossOption.OrderId);
            var ann = state.FindUser("ann");
            var serverPosition = state.Positions(ann).Single();
            var level = Math.Round(position.OpenPrice.Value * 0.9m, position.Market.PriceDecimalPlaces ?? 2);
            state.SetPositionOrder(ann, serverPosition.PositionId, OrderV2Type.Stop, level, Guid.NewGuid());

            await vm.RefreshPositionCommand.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            var stop = state.Orders(ann).Single(o => o.PositionId == serverPosition.PositionId && o.Type == OrderV2Type.Stop);
            Assert.Equal(stop.OrderId, vm.StopLossOption.OrderId);
            Assert.Equal(level, vm.StopLossOption.PriceValue);
            Assert.True(vm.StopLossOption.Selected);
            Assert.False(vm.IsDirty);
            vm.OnDetachEvents();
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Selecting a held position's row on the positions screen (its edit command) opens that position's details screen through the app's navigation,
    /// showing the position's quantity; a stop and limit updated there show on the position's row (its take-profit and stop-loss block shown, labelled "SL" and "TP");
    /// with no edits its "Trade again" opens the trade ticket on the position's market.</summary>
    [Fact]
    public async Task APositionRowOpensItsDetails()
    {
        var (app, _, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var positions = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await positions.Initialize();
            for (var i = 0; i < 100 && !positions.OpenItems.Any(); i++) await Task.Delay(50);
            var row = Assert.IsType<PositionPO>(Assert.Single(positions.OpenItems));

            await Assert.IsAssignableFrom<MvvmCross.Commands.IMvxAsyncCommand<IPositionPO>>(row.EditPositionCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));

            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var details = Assert.IsType<PositionDetailsViewModel>(view.Current);
            Assert.Equal(position.OrderId, details.PositionsAggregate.Positions.Single().OrderId);

            var (stop, limit) = (Math.Round(position.OpenPrice.Value * 0.9m), Math.Round(position.OpenPrice.Value * 1.1m));
            view.Run(new StringReader($"set StopLossOption.IsSelected true\nset StopLossOption.PriceValue {stop}\nset TakeProfitOption.IsSelected true\nset TakeProfitOption.PriceValue {limit}\nrun UpdateOrClosePositionCommand"));
            var pool = Mvx.IoCProvider.Resolve<FenvaRex.Domain.Pools.Interfaces.IOpenPositionsPool>();
            for (var i = 0; i < 200 && (await pool.GetOpenPositions()).Single().LimitOrder == null; i++) await Task.Delay(50);
            positions = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await positions.Initialize();
            for (var i = 0; i < 100 && !positions.OpenItems.Any(); i++) await Task.Delay(50);
            row = Assert.IsType<PositionPO>(Assert.Single(positions.OpenItems));
            Assert.Equal((true, (decimal?)stop, (decimal?)limit, "SL", "TP"), (row.IsTakeProfitAndStopLossVisible, row.Stop?.Order.TriggerPrice.Value, row.Limit?.Order.TriggerPrice.Value, row.StopShortText, row.LimitShortText));
            await Assert.IsAssignableFrom<MvvmCross.Commands.IMvxAsyncCommand<IPositionPO>>(row.EditPositionCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
            details = Assert.IsType<PositionDetailsViewModel>(view.Current);
            await ((MvvmCross.Commands.IMvxAsyncCommand)details.CancelOrTradeAgainCommand).ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal(position.Market.Id, Assert.IsType<FenvaRex.Mobile.Core.ViewModels.TradeTicketViewModel>(view.Current).Market.Id);
            // The ticket and details go before the server does (left shown, the details ask it for their market on an orders change).
            await Mvx.IoCProvider.Resolve<MvvmCross.Navigation.IMvxNavigationService>().Close(view.Current);
            await Mvx.IoCProvider.Resolve<MvvmCross.Navigation.IMvxNavigationService>().Close(view.Current);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The details screen as the container builds it for the position, initialized with its events attached.</summary>
    private static async Task<PositionDetailsViewModel> OpenDetailsAsync(FenvaRex.Domain.Models.Interfaces.IPosition position)
    {
        var aggregate = Mvx.IoCProvider.Resolve<IPositionsAggregateFactory>().Create([position]);
        var vm = (PositionDetailsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionDetailsViewModel));
        vm.Prepare(new PositionDetailsParam(aggregate, false));
        await vm.Initialize();
        vm.OnAttachEvents();
        return vm;
    }

    /// <summary>The position details screen, built by the container for a held position, shows the position's profit and loss and current
    /// price as they stream (its price, margin and P&amp;L observers feed its summary, its market follows the price) and offers the position's stop and limit as clean
    /// options.</summary>
    [Fact]
    public async Task APositionsDetailsFollowItsStreamedProfitAndLossAndOfferItsStopAndLimit()
    {
        var (app, _, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var vm = await OpenDetailsAsync(position);
            var summary = vm.TransactionSummaryPO;
            var profitAndLoss = summary.ProfitAndLoss;
            for (var i = 0; i < 200 && (Equals(summary.ProfitAndLoss, profitAndLoss) || summary.CurrentPrice == null); i++) await Task.Delay(50);
            Assert.NotEqual(profitAndLoss, summary.ProfitAndLoss);
            Assert.NotNull(summary.CurrentPrice);
            Assert.True(vm.MarketPO.Subscribed);
            Assert.Equal(position.Quantity.Value, summary.Quantity.Value);
            Assert.NotNull(vm.StopLossOption);
            Assert.NotNull(vm.TakeProfitOption);
            Assert.False(vm.IsDirty);
            vm.OnDetachEvents();
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
