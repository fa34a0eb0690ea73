using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Options;

public class TransactionOptionsTests
{
    /// <summary>A stop-loss put on a bought position is refused above the price the position would close at and taken below it,
    /// where the loss it would lock in is worked out from the position's quantity; the option is then an edit of the position.</summary>
    [Fact]
    public async Task AStopLossOnABoughtPositionIsRefusedAboveItsClosingPriceAndTakenBelowItWithItsLoss()
    {
        var (app, _, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var option = Mvx.IoCProvider.Resolve<IStopLossTransactionOptionFactory>().Create(TransactionMode.Edit, position.Market, position);
            Assert.Equal(Direction.Buy, option.Direction);
            Assert.False(option.IsSelected);
            Assert.False(option.IsDirty);
            option.Subscribe();
            option.IsSelected = true;
            var bid = position.Market.GetPriceForDirection(Direction.Sell);

            option.PriceValue = bid * 1.01m;
            Assert.False(option.IsFilledInProperly);
            Assert.False(string.IsNullOrEmpty(option.Error));

            option.PriceValue = bid * 0.99m;
            Assert.True(option.IsFilledInProperly);
            Assert.True(option.ProfitLossValue < 0);
            Assert.True(option.IsDirty);
            option.Unsubscribe();
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
