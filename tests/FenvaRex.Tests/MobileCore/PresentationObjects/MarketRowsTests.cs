/*
 * Checks that a domain market, adapted to a market row through its registered map, shows its name,
 * offer and bid, and that the row follows price changes only between Subscribe and Unsubscribe.
 * The map is registered before Adapt runs. The market is built over a task factory fake that runs
 * work at once, so each price change raised on the market is already applied to the row when the
 * next assertion reads it.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FenvaRex.Mobile.Core.Commands.Watchlists.Interfaces;
using FenvaRex.Mobile.Core.Maps;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Tests.Adapter;
using Mapster;

namespace FenvaRex.Tests.MobileCore.PresentationObjects;

public class MarketRowsTests
{
    [Fact]
    public void MarketMappedThroughItsMapShowsNameAndPricesAndFollowsPriceChangesWhileSubscribed()
    {
        // Registers the market map before the Adapt call below. The builder factory hands back a
        // fake builder, and every call on that builder returns null.
        new MarketPOMap(null, null, null, () => Fake<INavigateToAddToWatchlistViewModelCommandBuilder>.Of((_, _) => null)).Register();
        // An Action is chained onto an already completed task with ExecuteSynchronously, so it
        // runs on the calling thread before the call returns. Any other first argument is taken as
        // a Func<Task> and invoked directly.
        var tasks = Fake<ITaskFactory>.Of((_, a) => a[0] is Action action ? Task.CompletedTask.ContinueWith(_ => action(), TaskContinuationOptions.ExecuteSynchronously) : ((Func<Task>)a[0])());
        // An offer of 1.1 and a bid of 1.0 become the row's buy and sell prices, as the first
        // assertion checks.
        var price = new MarketPrice(5, 1.1m, 1.0m, 4, null, Fake<ISpreadCalculator>.Of((_, _) => null), null, Fake<IDistanceAwayCalculator>.Of((_, _) => null));
        IMarket market = new Market(Fake<ISubscriptionManager<IMarket>>.Of((_, _) => null), tasks, TimeSpan.Zero, new MarketId(5), "Gold", null, price);

        var po = market.Adapt<IMarket, IMarketPO>() as MarketPO;
        Assert.Equal(("Gold", 1.1m, 1.0m), (po.Name, po.BuyPrice, po.SellPrice));

        po.Subscribe();
        ((IValueChangedRiser<PriceChange>)market).InvokeValueChange(new PriceChange { Offer = 1.3m, Bid = 0.9m, Origin = Origin.API });
        // The offer rises from 1.1 to 1.3, so the buy state is Up. The bid falls from 1.0 to 0.9,
        // so the sell state is Down.
        Assert.Equal((1.3m, 0.9m, PriceState.Up, PriceState.Down), (po.BuyPrice, po.SellPrice, po.BuyPriceState, po.SellPriceState));
        po.Unsubscribe();
        ((IValueChangedRiser<PriceChange>)market).InvokeValueChange(new PriceChange { Offer = 2m, Bid = 1.9m, Origin = Origin.API });
        // After Unsubscribe the offer of 2 is not applied, and the buy price stays at the last
        // subscribed value of 1.3.
        Assert.Equal(1.3m, po.BuyPrice);
    }
}
