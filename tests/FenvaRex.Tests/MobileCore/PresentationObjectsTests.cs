using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Account;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;

namespace FenvaRex.Tests.MobileCore;

public class PresentationObjectsTests
{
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
        subscriber.Subscribe();
        await Task.Delay(500);
        Assert.Equal((1, 0, true), (row.Subscribes, row.Unsubscribes, row.Subscribed));

        subscriber.Unsubscribe();
        for (var i = 0; i < 40 && row.Subscribed; i++)
            await Task.Delay(50);
        Assert.Equal((1, 1, false), (row.Subscribes, row.Unsubscribes, row.Subscribed));
    }

    private class Accounts(params ILinkedAccountPO[] accounts) : IPrepareLinkedAccountsAction
    {
        public Task<IEnumerable<ILinkedAccountPO>> ExecuteGuarded(CancellationToken cancellationToken = default) =>
            Task.FromResult<IEnumerable<ILinkedAccountPO>>(accounts);
    }

    private static LinkedAccountPO Account(string name, string code, bool selected) =>
        new(1, [code], "user", default(AccountType), default(TradingAccountStatus), name, 2, "group") { IsSelected = selected };

    [Fact]
    public async Task AccountSwitcherShowsTheSelectedAccountAndExpandsOnlyWithAnotherLinked()
    {
        var single = new AccountSwitcherPO(null, new Accounts(Account("Spread", "S1", true)), null);
        await single.UpdateAllProperties();
        Assert.Equal(("Spread /   S1", false), (single.Text, single.ExpandEnabled));

        var two = new AccountSwitcherPO(null, new Accounts(Account("Spread", "S1", false), Account("CFD", "C1", true)), null);
        await two.UpdateAllProperties();
        Assert.Equal(("CFD /   C1", true), (two.Text, two.ExpandEnabled));
    }
}
