/*
 * Covers three row objects: the debounced subscription base, the account switcher and the
 * open-position row. The base is driven through ISubscriber on a subclass that counts the
 * protected calls, with real delays so that the debounce can elapse. The switcher reads its
 * accounts from a stub that returns a fixed list. The position row is built over a fake position
 * whose ValueChanged handler is captured and raised with a new profit and loss.
 */
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Tests.Adapter;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Account;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;

namespace FenvaRex.Tests.MobileCore;

public class PresentationObjectsTests
{
    /// <summary>
    /// Counts how often the base really calls the protected Subscribe and Unsubscribe. The test can
    /// then tell a debounced request apart from one that went through.
    /// </summary>
    private class Row : SubscriptionPOBase
    {
        public int Subscribes, Unsubscribes;
        protected override void Subscribe() => Subscribes++;
        protected override void Unsubscribe() => Unsubscribes++;
    }

    [Fact]
    public async Task RowScrolledBackWithinDebounceKeepsItsSubscriptionAndOtherwiseDropsIt()
    {
        var row = new Row();
        ISubscriber subscriber = row;

        subscriber.Subscribe();
        subscriber.Unsubscribe();
        // Subscribe, Unsubscribe and Subscribe again in quick succession. The test expects the
        // middle Unsubscribe to be dropped, so that after half a second there is one subscription
        // and no unsubscription.
        subscriber.Subscribe();
        await Task.Delay(500);
        Assert.Equal((1, 0, true), (row.Subscribes, row.Unsubscribes, row.Subscribed));

        subscriber.Unsubscribe();
        // Polls for up to 40 times 50 ms, which is 2 seconds, for the delayed unsubscription to
        // land. It stops early once Subscribed turns false.
        for (var i = 0; i < 40 && row.Subscribed; i++)
            await Task.Delay(50);
        Assert.Equal((1, 1, false), (row.Subscribes, row.Unsubscribes, row.Subscribed));
    }

    /// <summary>
    /// Returns the same accounts on every call and ignores the cancellation token.
    /// </summary>
    private class Accounts(params ILinkedAccountPO[] accounts) : IPrepareLinkedAccountsAction
    {
        public Task<IEnumerable<ILinkedAccountPO>> ExecuteGuarded(CancellationToken cancellationToken = default) =>
            Task.FromResult<IEnumerable<ILinkedAccountPO>>(accounts);
    }

    /// <summary>
    /// Only the name, the code and the selection vary between accounts. Every other constructor
    /// argument is fixed.
    /// </summary>
    private static LinkedAccountPO Account(string name, string code, bool selected) =>
        new(1, [code], "user", default(AccountType), default(TradingAccountStatus), name, 2, "group") { IsSelected = selected };

    [Fact]
    public async Task AccountSwitcherShowsTheSelectedAccountAndExpandsOnlyWithAnotherLinked()
    {
        var single = new AccountSwitcherPO(null, new Accounts(Account("Spread", "S1", true)), null);
        await single.UpdateAllProperties();
        // The text is the selected account's name, a slash and its code. With only one linked
        // account the switcher does not expand.
        Assert.Equal(("Spread / S1", false), (single.Text, single.ExpandEnabled));

        var two = new AccountSwitcherPO(null, new Accounts(Account("Spread", "S1", false), Account("CFD", "C1", true)), null);
        await two.UpdateAllProperties();
        // The selected second account gives the text "CFD / C1". A second linked account turns
        // expansion on.
        Assert.Equal(("CFD / C1", true), (two.Text, two.ExpandEnabled));
    }

    [Fact]
    public void OpenPositionRowShowsTheDomainPositionsQuantityDirectionAndLiveProfitAndLoss()
    {
        // Builds a position change whose ProfitAndLoss is the given amount in a fake currency.
        static IPositionChange Pnl(decimal value) => Fake<IPositionChange>.Of((m, a) =>
            m.Name == "get_ProfitAndLoss" ? new Money(value, Fake<ICurrency>.Of((_, _) => null)) : null);
        EventHandler<IPositionChange> changed = null;
        var market = Fake<IMarket>.Of((m, a) => m.Name == "get_Id" ? 7 : null);
        var quantity = Fake<IFormattedDecimal>.Of((m, a) => m.Name == "get_FormattedValue" ? "1.5" : null);
        var position = Fake<IPosition>.Of((m, a) => m.Name switch
        {
            "get_Market" => market, "get_Direction" => Direction.Sell, "get_Quantity" => quantity,
            "get_LastValue" => Pnl(-12.5m), "add_ValueChanged" => changed = (EventHandler<IPositionChange>)a[0], _ => null
        });

        // The row is built directly from the position, without going through a map.
        var po = new PositionPO(position, new FormattedTextFactory(), null, null);
        // The market id 7, the quantity 1.5 and the Sell direction come from the fake position.
        // The starting -12.5 comes from LastValue and is shown with its minus sign.
        Assert.Equal((7, "1.5", Direction.Sell, -12.5m, "-12.5"), (po.MarketId, po.Quantity.FormattedValue, po.OrderDirection, po.ProfitAndLossValue, po.FormattedProfitAndLossWithSign));

        po.Subscribe();
        changed(position, Pnl(3m));
        // Once the row is subscribed, the raised change of 3 replaces -12.5. The positive value is
        // shown signed as +3.0.
        Assert.Equal((3m, "+3.0"), (po.ProfitAndLossValue, po.FormattedProfitAndLossWithSign));
    }
}
