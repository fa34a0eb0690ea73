/*
 * Tests the texts that price-alert and position rows show, using fakes that answer by member name
 * (such as "get_Name") and return null for every other member. The first test wires a real Market,
 * MarketPrice and alert to fake task, distance and decimal services, so a raised price change
 * flows through to the alert's distance and its row. The second test reads market name and trade
 * details off rows built directly on fakes.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.PriceAlerts;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Tests.Adapter;

namespace FenvaRex.Tests.MobileCore.PresentationObjects;

public class AlertAndPositionRowTextsTests
{
    /// <summary>
    /// Answers only Id 7 and Name "Gold".
    /// </summary>
    private static readonly IMarket Gold = Fake<IMarket>.Of((m, _) => m.Name switch { "get_Id" => 7, "get_Name" => "Gold", _ => null });
    /// <summary>
    /// Builds a formatted decimal whose only answer is the given FormattedValue text.
    /// </summary>
    private static IFormattedDecimal Dec(string text) => Fake<IFormattedDecimal>.Of((m, _) => m.Name == "get_FormattedValue" ? text : null);

    /// <summary>While its row listens, an alert follows its market's streamed prices: the row shows the distance from the current price
    /// for the alert's direction to its fill rate, in the market's points.</summary>
    [Fact]
    public void AnAlertRowShowsTheDistanceOfItsMarketsStreamedPriceFromItsFillRate()
    {
        // Runs an Action as a synchronous continuation of a completed task and invokes a
        // Func<Task> directly. Work scheduled by the market and the alert therefore finishes
        // before the next line, and the asserts need no waiting.
        var tasks = Fake<FenvaRex.Domain.Factories.Interfaces.ITaskFactory>.Of((_, a) => a[0] is Action action
            ? Task.CompletedTask.ContinueWith(_ => action(), TaskContinuationOptions.ExecuteSynchronously) : ((Func<Task>)a[0])());
        // Distance is the absolute difference of the first two arguments times ten. For example,
        // 1910 and 1905 give 5 × 10 = 50.
        var points = Fake<FenvaRex.Domain.Calculators.Interfaces.IDistanceAwayCalculator>.Of((_, a) =>
            Fake<IFormattedDecimal>.Of((m, _) => m.Name == "get_Value" ? Math.Abs((decimal)a[0] - (decimal)a[1]) * 10 : null));
        // Each formatted decimal returns the raw value it was created from.
        var decimals = Fake<FenvaRex.Domain.Factories.Interfaces.IFormattedDecimalFactory>.Of((_, a) => Fake<IPriceFormattedDecimal>.Of((m, _) => m.Name == "get_Value" ? a[0] : null));
        var price = new MarketPrice(7, 1901m, 1900m, 1, null, Fake<FenvaRex.Domain.Calculators.Interfaces.ISpreadCalculator>.Of((_, _) => null), decimals, points);
        IMarket gold = new Market(Fake<ISubscriptionManager<IMarket>>.Of((_, _) => null), tasks, TimeSpan.Zero, new MarketId(7), "Gold", null, price);
        var alert = new PriceAlertFactory(decimals, null, null, Fake<FenvaRex.Domain.Services.Interfaces.ITimeSpanProvider>.Of((_, _) => null), tasks)
            .Create(1, gold, Direction.Buy, AlertCriterion.AtOrAbove, 1910m, AlertExpiry.GTC, null, null, null);
        var row = (ISubscriber)new PriceAlertPOFactory(new FormattedTextFactory()).Get(alert);

        // The row is subscribed before the price change is raised, so the alert is listening when
        // the change arrives.
        row.Subscribe();
        ((IValueChangedRiser<PriceChange>)gold).InvokeValueChange(new PriceChange { MarketId = 7, Offer = 1905m, Bid = 1904m, Origin = Origin.API });

        // The Buy alert is measured against the offer. |1905 − 1910| × 10 = 50, and the bid of
        // 1904 would have given 60 instead.
        Assert.Equal(50m, alert.Distance.Value);
        // Only the start of the text is checked, since formatting may add digits after the 50.
        Assert.StartsWith("50", ((IPriceAlertPO)row).Distance);
    }

    /// <summary>An alert row names its market (the list's rows bind it); a position row's details carry its direction, size and open price.</summary>
    [Fact]
    public void AlertRowNamesItsMarketAndPositionRowDetailsCarryItsSizeAndPrice()
    {
        var alert = Fake<IPriceAlert>.Of((m, _) => m.Name == "get_Market" ? Gold : null);
        var row = (IPriceAlertPO)new PriceAlertPOFactory(new FormattedTextFactory()).Get(alert);
        // The name comes through the alert's Market fake.
        Assert.Equal("Gold", row.MarketNameFormatted?.FullText);

        var position = Fake<IPosition>.Of((m, _) => m.Name switch
        {
            "get_Market" => Gold, "get_Direction" => Direction.Sell, "get_Quantity" => Dec("1.5"), "get_OpenPrice" => Dec("1900.5"), _ => null
        });
        // Only the position and a text factory are supplied. TransactionDetails reads the
        // direction, quantity and open price from the position fake.
        var details = new PositionPO(position, new FormattedTextFactory(), null, null).TransactionDetails;
        // The null-conditionals make missing details fail the comparison instead of throwing.
        Assert.Equal((Direction.Sell, "1.5", "1900.5"), (details?.OrderDirection, details?.Quantity.FormattedValue, details?.Price.FormattedValue));
    }
}
