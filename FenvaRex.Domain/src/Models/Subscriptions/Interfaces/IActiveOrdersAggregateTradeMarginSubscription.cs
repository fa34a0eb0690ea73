/*
 * A disposable source of TradeMarginChange events, with a way to raise a change synchronously and
 * a pair of calls that subscribe and unsubscribe the trade margin containers.
 */
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Domain.Models.Subscriptions.Interfaces
{
    public interface IActiveOrdersAggregateTradeMarginSubscription : IDisposable
    {
        event EventHandler<TradeMarginChange> OnValueChanged;
        void InvokeSynchronousValueChanged(TradeMarginChange change);
        void SubscribeForTradeMarginContainers();
        void UnsubscribeForTradeMarginContainers();
    }
}
