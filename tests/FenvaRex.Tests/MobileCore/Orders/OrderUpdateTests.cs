/*
 * Checks that the transaction-options validator rejects an update while a selected stop loss on a
 * bought position stands above the price it would close at. A stop-loss option is built in edit
 * mode from a started app's position, then subscribed and selected. A minimal screen holds the
 * option and is passed to the validator three times: priced above the bid, priced below it, and
 * priced above it again but deselected.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Tests.MobileCore.Options;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Orders;

public class OrderUpdateTests
{
    /// <summary>
    /// Holds the limit options handed to the validator; the take profit stays null here, so only
    /// the stop loss is in play.
    /// </summary>
    private class Screen : ITransactionLimitOptionsProperties
    {
        public ITakeProfitSelectableTransactionOption TakeProfitOption { get; set; }
        public IStopLossSelectableTransactionOption StopLossOption { get; set; }
    }

    /// <summary>The limit options an update sends are refused, with the option's error, while the selected stop loss stands
    /// above the price the position would close at; moved below it, or turned off, they pass.</summary>
    [Fact]
    public async Task AnUpdateIsRefusedWhileItsSelectedStopLossStandsAboveTheClosingPrice()
    {
        var (app, _, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var option = Mvx.IoCProvider.Resolve<IStopLossTransactionOptionFactory>().Create(TransactionMode.Edit, position.Market, position);
            // The option is subscribed before it is selected and priced, and unsubscribed at the
            // end of the test.
            option.Subscribe();
            option.IsSelected = true;
            // The sell price is the one a bought position closes at. With a bid of 100, 1% above
            // gives 101 and must be refused, while 1% below gives 99 and must pass.
            var bid = position.Market.GetPriceForDirection(Direction.Sell);
            var screen = new Screen { StopLossOption = option };
            var validator = Mvx.IoCProvider.Resolve<ITransactionOptionsViewModelValidatorFactory>().Create();

            option.PriceValue = bid * 1.01m;
            var refused = await validator.ValidateAsync(screen);
            Assert.False(refused.IsValid);
            // The validator's single error carries the option's own Error text.
            Assert.Equal(option.Error, Assert.Single(refused.Errors).ErrorMessage);

            option.PriceValue = bid * 0.99m;
            Assert.True((await validator.ValidateAsync(screen)).IsValid);

            option.PriceValue = bid * 1.01m;
            // The price is still above the bid, so deselecting the option is the only thing that
            // makes this validation pass.
            option.IsSelected = false;
            Assert.True((await validator.ValidateAsync(screen)).IsValid);
            option.Unsubscribe();
        }
        finally
        {
            // The token gives the app one second to stop.
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
