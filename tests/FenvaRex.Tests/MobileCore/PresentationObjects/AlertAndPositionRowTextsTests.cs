using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.PriceAlerts;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Tests.Adapter;

namespace FenvaRex.Tests.MobileCore.PresentationObjects;

public class AlertAndPositionRowTextsTests
{
    private static readonly IMarket Gold = Fake<IMarket>.Of((m, _) => m.Name switch { "get_Id" => 7, "get_Name" => "Gold", _ => null });
    private static IFormattedDecimal Dec(string text) => Fake<IFormattedDecimal>.Of((m, _) => m.Name == "get_FormattedValue" ? text : null);

    /// <summary>An alert row names its market (the list's rows bind it); a position row's details carry its direction, size and open price.</summary>
    [Fact]
    public void AlertRowNamesItsMarketAndPositionRowDetailsCarryItsSizeAndPrice()
    {
        var alert = Fake<IPriceAlert>.Of((m, _) => m.Name == "get_Market" ? Gold : null);
        var row = (IPriceAlertPO)new PriceAlertPOFactory(new FormattedTextFactory()).Get(alert);
        Assert.Equal("Gold", row.MarketNameFormatted?.FullText);

        var position = Fake<IPosition>.Of((m, _) => m.Name switch
        {
            "get_Market" => Gold, "get_Direction" => Direction.Sell, "get_Quantity" => Dec("1.5"), "get_OpenPrice" => Dec("1900.5"), _ => null
        });
        var details = new PositionPO(position, new FormattedTextFactory(), null, null).TransactionDetails;
        Assert.Equal((Direction.Sell, "1.5", "1900.5"), (details?.OrderDirection, details?.Quantity.FormattedValue, details?.Price.FormattedValue));
    }
}
