using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Orders;

public class OrderDetailsTests
{
    /// <summary>An order good till a date that has passed is refused; switched to good till cancelled it loses its date,
    /// is valid and counts as a change; switched back it takes a date ahead again.</summary>
    [Fact]
    public async Task AnOrderExpiryInThePastIsRefusedAndGoodTillCancelledDropsTheDate()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var option = Mvx.IoCProvider.Resolve<IOrderExpirationTypeOptionFactory>()
                .CreateWithCancelledAndTimeOptions(OrderApplicability.GoodTillDate, "GoodTillCanceledOrTime", DateTime.UtcNow.AddDays(-1), false, false);
            Assert.False(option.Validate());
            Assert.False(string.IsNullOrEmpty(option.Error));
            Assert.False(option.IsDirty);

            option.ExpiryType = OrderApplicability.GoodTillCancelled;
            Assert.Null(option.ExpiryDateTimeUtc);
            Assert.True(option.Validate());
            Assert.True(option.IsDirty);

            option.ExpiryType = OrderApplicability.GoodTillDate;
            Assert.True(option.ExpiryDateTimeUtc > DateTime.UtcNow);
            Assert.True(option.Validate());
            option.Dispose();
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
