/*
 * Closing all rows is checked by grouping the rows' positions into one aggregate per market and
 * recording each aggregate that the stubbed close action receives.
 */
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using MvvmCross.Base;

namespace FenvaRex.Tests.MobileCore;

public partial class ActionsTests
{
    /// <summary>The positions list shows single position rows: closing all of them closes one aggregate per market.</summary>
    [Fact]
    public async Task ClosingAllOfTheListsPositionRowsClosesOneAggregatePerMarket()
    {
        var closed = new List<IPositionsAggregate>();
        // The two markets differ only by Id, 7 and 8.
        var (gold, oil) = (F<IMarket>(("get_Id", _ => 7)), F<IMarket>(("get_Id", _ => 8)));
        IPOBase Row(IMarket market) => new PositionPO(F<IPosition>(("get_Market", _ => market)), new FormattedTextFactory(), null, null);
        // The close stub keeps its first argument as the aggregate and returns no trade orders.
        var closeAll = Guarded(new CloseAllPositionsAction(F<FenvaRex.Mobile.Core.Services.Interfaces.IDialogService>(), F<IMvxMainThreadAsyncDispatcher>(),
            F<IClosePositionAction>(("ExecuteGuarded", a => { closed.Add((IPositionsAggregate)a[0]); return Task.FromResult<IEnumerable<ITradeOrder>>([]); })),
            null, new PositionsAggregateFactory(null), null, null, null));

        // Gold appears twice, so three rows should give two aggregates.
        await closeAll.ExecuteGuarded(new[] { Row(gold), Row(oil), Row(gold) });

        // The sequence is compared in order: gold's aggregate comes first, with its two positions,
        // then oil's with one.
        Assert.Equal([(gold, 2), (oil, 1)], closed.Select(a => (a.Market, a.Positions.Count)));
    }
}
