/*
 * Checks that the position and order maps turn domain positions and orders into their rows. The
 * fakes answer only the members their lambdas name, keyed on the member name such as get_Id, and
 * return null for everything else. The order test stores the handler the row attaches to the
 * order's ValueChanged event and raises it by hand. It then checks that Unsubscribe detaches that
 * handler again.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Maps;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Tests.Adapter;
using Mapster;

namespace FenvaRex.Tests.MobileCore.PresentationObjects;

public class OrderAndPositionRowsTests
{
    /// <summary>
    /// GetUser returns a user whose Roles is a fake, because the maps take this repository. Every
    /// other call returns null.
    /// </summary>
    private static readonly IUserRepository Users = Fake<IUserRepository>.Of((m, _) =>
        m.Name == "GetUser" ? Fake<IUser>.Of((n, _) => n.Name == "get_Roles" ? Fake<IUserRoles>.Of((_, _) => null) : null) : null);
    /// <summary>
    /// A shared market whose Id is 7 and whose Name is Gold. Both rows read their market id or
    /// market name from it.
    /// </summary>
    private static readonly IMarket Gold = Fake<IMarket>.Of((m, _) => m.Name switch { "get_Id" => 7, "get_Name" => "Gold", _ => null });
    /// <summary>
    /// Builds a formatted decimal that only knows its FormattedValue text.
    /// </summary>
    private static IFormattedDecimal Dec(string text) => Fake<IFormattedDecimal>.Of((m, _) => m.Name == "get_FormattedValue" ? text : null);

    [Fact]
    public void PositionMappedThroughItsMapBecomesAPositionRow()
    {
        new PositionPOMap(new FormattedTextFactory(), null, Users).Register();
        var position = Fake<IPosition>.Of((m, _) => m.Name switch { "get_Market" => Gold, "get_Direction" => Direction.Buy, _ => null });

        var po = (PositionPO)position.Adapt<IPosition, IPositionPO>();
        // The market id 7 reaches the row through the position's Market, which is the Gold fake.
        Assert.Equal((position, 7, Direction.Buy), (po.Position, po.MarketId, po.OrderDirection));
    }

    /// <summary>The list's view holders subscribe a row as an ISubscriber while it shows, and unsubscribe it only when it says it is subscribed.</summary>
    [Fact]
    public void OrderRowMappedThroughItsMapFollowsDistanceAndMarketStatusWhileSubscribed()
    {
        new OrderPOMap(new FormattedTextFactory(), null, Users).Register();
        EventHandler<DistanceChangeWithMarketStatus> changed = null;
        // add_ValueChanged keeps the handler the row attaches, and remove_ValueChanged clears it.
        // The test can then raise the event itself and later see that the handler was removed.
        var order = Fake<IOrder>.Of((m, a) => m.Name switch
        {
            "get_Market" => Gold, "get_TriggerPrice" => Dec("1900.5"), "get_Quantity" => Dec("2"),
            "add_ValueChanged" => changed = (EventHandler<DistanceChangeWithMarketStatus>)a[0], "remove_ValueChanged" => changed = null, _ => null
        });

        var po = (OrderPO)order.Adapt<IOrder, IOrderPO>();
        Assert.Equal(("Gold", "1900.5"), (po.MarketName, po.Price.FormattedValue));

        var row = (ISubscriber)po;
        row.Subscribe();
        Assert.True(row.Subscribed);
        // Raises the event through the stored handler, with the order as sender, as the order
        // itself would.
        changed(order, new DistanceChangeWithMarketStatus { Distance = Dec("12.5"), DistanceMoved = ValueMoved.Down, MarketStatusSummary = MarketStatusSummary.Closed });
        // The distance, its direction and the market status come from the raised change. The
        // remaining quantity of 2 comes from the order's Quantity.
        Assert.Equal(("12.5", ValueMoved.Down, MarketStatusSummary.Closed, "2"), (po.FormattedDistance, po.DistanceMoved, po.MarketStatusSummary, po.RemainingQuantity.FullText));
        row.Unsubscribe();
        Assert.False(row.Subscribed);
        // A null handler shows that Unsubscribe went through remove_ValueChanged.
        Assert.Null(changed);
    }
}
