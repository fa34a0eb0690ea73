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
            Mvx.IoCProvider.RegisterType<IUpdateOrClosePositionCommandBuilder, HeldOutUpdateOrClosePositionCommandBuilder>();
            var positions = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await positions.Initialize();
            for (var i = 0; i < 100 && !positions.OpenItems.Any(); i++) await Task.Delay(50);
            var row = Assert.IsType<PositionPO>(Assert.Single(positions.OpenItems));
            await Assert.IsAssignableFrom<MvvmCross.Commands.IMvxAsyncCommand<IPositionPO>>(row.EditPositionCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
            var details = Assert.IsType<PositionDetailsViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
            for (var i = 0; i < 100 && details.StopLossOption == null; i++) await Task.Delay(50);

            var level = Math.Round(position.OpenPrice.Value * 0.9m, position.Market.PriceDecimalPlaces ?? 2);
            details.StopLossOption.Selected = true;
            details.StopLossOption.PriceValue = level;
            Assert.True(details.IsDirty);
            await Mvx.IoCProvider.Resolve<IUpdateTradeAction>().AttachDataContext(details).UpdateOrCloseTradeAsync().WaitAsync(TimeSpan.FromSeconds(20));

            var ann = state.FindUser("ann");
            var serverPosition = state.Positions(ann).Single();
            var stop = state.Orders(ann).Single(o => o.PositionId == serverPosition.PositionId && o.Type == OrderV2Type.Stop);
            Assert.Equal(level, stop.Level);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    private sealed class HeldOutUpdateOrClosePositionCommandBuilder : AsyncGuardedDataContextCommandBuilder<IPositionDetailsViewModelBase>, IUpdateOrClosePositionCommandBuilder
    {
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) => Task.CompletedTask;
    }
}
