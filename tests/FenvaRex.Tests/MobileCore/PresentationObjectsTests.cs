using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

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
}
