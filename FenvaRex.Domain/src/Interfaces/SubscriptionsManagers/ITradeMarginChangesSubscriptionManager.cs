/*
 * A subscription manager over active-orders aggregates that adds one member: a factory method for
 * an active-orders aggregate trade-margin subscription.
 */
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Interfaces.SubscriptionsManagers
{
    public interface ITradeMarginChangesSubscriptionManager : ISubscriptionManager<IActiveOrdersAggregate>
    {
        IActiveOrdersAggregateTradeMarginSubscription CreateNewActiveOrdersAggregateTradeMarginSubscription();
    }
}
