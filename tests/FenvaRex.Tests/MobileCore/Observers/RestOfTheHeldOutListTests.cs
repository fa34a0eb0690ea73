using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Observers;

/// <summary>The pieces of the held-out list that joined: the diagnostic's trade and order steps.</summary>
public class RestOfTheHeldOutListTests
{
    /// <summary>A diagnostic run buys the first trending market at its price and leaves a working buy order a tenth below it, both for the
    /// market's minimum quantity, on the account the run logged in with.</summary>
    [Fact]
    public async Task ADiagnosticRunPlacesItsTradeAndOrderOnTheFirstTrendingMarket()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var vm = (PerformanceDiagnosticViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PerformanceDiagnosticViewModel));
            (vm.Username, vm.Password) = ("ann", "ann-pass-1");

            await vm.RunCommand.ExecuteAsync();

            var ann = state.FindUser("ann");
            var position = Assert.Single(state.Positions(ann));
            var order = Assert.Single(state.Orders(ann), o => o.PositionId == null && o.Level != null);
            Assert.Equal(position.MarketId, order.MarketId);
            Assert.True(position.IsBuy && order.IsBuy);
            Assert.Equal(position.Quantity, order.Quantity);
            Assert.True(order.Level < position.Price);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
