using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class PositionDetailsTests
{
    /// <summary>The position details screen, built by the container for a held position, shows the position's profit and loss and current
    /// price as they stream (its price, margin and P&amp;L observers feed its summary) and offers the position's stop and limit as clean
    /// options.</summary>
    [Fact]
    public async Task APositionsDetailsFollowItsStreamedProfitAndLossAndOfferItsStopAndLimit()
    {
        var (app, _, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            // The screen's update/close command builder and its NFA linked-positions action are another version, held out of the build.
            Mvx.IoCProvider.RegisterType<IUpdateOrClosePositionCommandBuilder, HeldOutUpdateOrClosePositionCommandBuilder>();
            Mvx.IoCProvider.RegisterType<ICheckPositionsForNfaUserContextAction, HeldOutCheckPositionsForNfaUserContextAction>();
            var aggregate = Mvx.IoCProvider.Resolve<IPositionsAggregateFactory>().Create([position]);
            var vm = (PositionDetailsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionDetailsViewModel));
            vm.Prepare(new PositionDetailsParam(aggregate, false));
            await vm.Initialize();
            vm.OnAttachEvents();

            var summary = vm.TransactionSummaryPO;
            var profitAndLoss = summary.ProfitAndLoss;
            for (var i = 0; i < 200 && (Equals(summary.ProfitAndLoss, profitAndLoss) || summary.CurrentPrice == null); i++) await Task.Delay(50);
            Assert.NotEqual(profitAndLoss, summary.ProfitAndLoss);
            Assert.NotNull(summary.CurrentPrice);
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

    private sealed class HeldOutCheckPositionsForNfaUserContextAction : GuardedDataContextAction<IAssociatedPositionsPO, INfaUserTransactionProperties>, ICheckPositionsForNfaUserContextAction
    {
        protected override Task Execute(INfaUserTransactionProperties parameter, CancellationToken cancellationToken = default) => Task.CompletedTask;
    }

    private sealed class HeldOutUpdateOrClosePositionCommandBuilder : AsyncGuardedDataContextCommandBuilder<IPositionDetailsViewModelBase>, IUpdateOrClosePositionCommandBuilder
    {
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) => Task.CompletedTask;
    }
}
