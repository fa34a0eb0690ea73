using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Host;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class PositionDetailsEditTests
{
    /// <summary>A position's details opened from its row on the positions screen: a stop level set on its stop-loss option and sent by
    /// the trade update reaches the server as the position's stop order at that level.</summary>
    [Fact]
    public async Task AStopLevelEditedOnAPositionsDetailsReachesTheServer()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var details = await OpenDetailsAsync();

            var level = Math.Round(position.OpenPrice.Value * 0.9m, position.Market.PriceDecimalPlaces ?? 2);
            details.StopLossOption.Selected = true;
            details.StopLossOption.PriceValue = level;
            Assert.True(details.IsDirty);
            await ((IMvxAsyncCommand)details.UpdateOrClosePositionCommand).ExecuteAsync();

            var ann = state.FindUser("ann");
            var serverPosition = state.Positions(ann).Single();
            var stop = state.Orders(ann).Single(o => o.PositionId == serverPosition.PositionId && o.Type == OrderV2Type.Stop);
            Assert.Equal(level, stop.Level);
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            for (var i = 0; i < 100 && view.Snackbar == null; i++) await Task.Delay(50);
            Assert.Equal($"{position.Market.Name}: Updated", view.Snackbar?.Message);

            // The stop taken off at the server meanwhile (elsewhere), its cancel from the details is refused: the error snackbar.
            details = await OpenDetailsAsync();
            state.CancelOrder(ann, stop.OrderId, Guid.NewGuid());
            details.StopLossOption.IsSelected = false;
            await ((IMvxAsyncCommand)details.UpdateOrClosePositionCommand).ExecuteAsync();
            for (var i = 0; i < 100 && view.Snackbar?.Message?.StartsWith("Something") != true; i++) await Task.Delay(50);
            Assert.Equal($"Something went wrong: No working order {stop.OrderId}.", view.Snackbar?.Message);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A stop edited on the details of a position closed at the server meanwhile (elsewhere): the server refuses the update,
    /// and the error snackbar shows its reason, not "Updated".</summary>
    [Fact]
    public async Task AStopEditRefusedByTheServerShowsItsReason()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var details = await OpenDetailsAsync();
            var ann = state.FindUser("ann");
            var serverPosition = state.Positions(ann).Single();
            state.PlaceOrder(ann, serverPosition.TradingAccountId, serverPosition.MarketId, !serverPosition.IsBuy, OrderV2Type.Market, serverPosition.Quantity, null, serverPosition.PositionId, Guid.NewGuid());

            details.StopLossOption.Selected = true;
            details.StopLossOption.PriceValue = Math.Round(position.OpenPrice.Value * 0.9m, position.Market.PriceDecimalPlaces ?? 2);
            await ((IMvxAsyncCommand)details.UpdateOrClosePositionCommand).ExecuteAsync();

            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            for (var i = 0; i < 100 && view.Snackbar == null; i++) await Task.Delay(50);
            Assert.Equal($"Something went wrong: Unknown position {serverPosition.PositionId}.", view.Snackbar?.Message);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A take profit unticked on a position's details is cancelled on the server and not sent again; its stop stays as it was.</summary>
    [Fact]
    public async Task ATakeProfitUntickedOnAPositionsDetailsIsRemovedOnTheServer()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var details = await OpenDetailsAsync();
            var places = position.Market.PriceDecimalPlaces ?? 2;
            details.StopLossOption.Selected = details.TakeProfitOption.Selected = true;
            details.StopLossOption.PriceValue = Math.Round(position.OpenPrice.Value * 0.9m, places);
            details.TakeProfitOption.PriceValue = Math.Round(position.OpenPrice.Value * 1.1m, places);
            await ((IMvxAsyncCommand)details.UpdateOrClosePositionCommand).ExecuteAsync();
            var ann = state.FindUser("ann");
            List<(OrderV2Type, int, decimal?)> Working() => state.Orders(ann).Where(o => o.Status == OrderStatus.Accepted).Select(o => (o.Type, o.OrderId, o.Level)).ToList();
            var stop = Assert.Single(Working(), o => o.Item1 == OrderV2Type.Stop);

            details = await OpenDetailsAsync();
            details.TakeProfitOption.IsSelected = false;
            await ((IMvxAsyncCommand)details.UpdateOrClosePositionCommand).ExecuteAsync();

            Assert.Equal([stop], Working());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A stop set on the wrong side of a long position's price disables the update, and the update sends nothing.</summary>
    [Fact]
    public async Task AStopOnTheWrongSideOfAPositionIsNotSent()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var details = await OpenDetailsAsync();

            details.StopLossOption.Selected = true;
            details.StopLossOption.PriceValue = Math.Round(position.OpenPrice.Value * 1.5m, position.Market.PriceDecimalPlaces ?? 2);
            Assert.Equal("The price is too high", details.StopLossOption.Error);
            Assert.False(details.CanUpdateOrCloseTrade);
            await ((IMvxAsyncCommand)details.UpdateOrClosePositionCommand).ExecuteAsync();

            var ann = state.FindUser("ann");
            Assert.DoesNotContain(state.Orders(ann), o => o.Type == OrderV2Type.Stop);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Of two positions on one market, the row tapped opens its own position's details, not the market's sum.</summary>
    [Fact]
    public async Task APositionsRowOpensThatPositionsDetails()
    {
        var (app, state, _) = await MarketPricesAndCloseTests.StartWithAPositionAsync(count: 2);
        try
        {
            var ann = state.FindUser("ann");
            var details = await OpenDetailsAsync(rows: 2);

            var shown = Assert.Single(details.PositionsAggregate.Positions);
            Assert.Equal(state.Positions(ann).Single(p => p.PositionId == shown.OrderId).Quantity, shown.Quantity.Value);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The first position's details, opened from its row on the positions screen once it lists the rows asked for.</summary>
    internal static async Task<PositionDetailsViewModel> OpenDetailsAsync(int rows = 1)
    {
        var positions = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
        await positions.Initialize();
        for (var i = 0; i < 100 && positions.OpenItems.Count() < rows; i++) await Task.Delay(50);
        Assert.Equal(rows, positions.OpenItems.Count());
        var row = Assert.IsType<PositionPO>(positions.OpenItems.First());
        await Assert.IsAssignableFrom<IMvxAsyncCommand<IPositionPO>>(row.EditPositionCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
        var details = Assert.IsType<PositionDetailsViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
        for (var i = 0; i < 100 && details.StopLossOption == null; i++) await Task.Delay(50);
        return details;
    }
}
