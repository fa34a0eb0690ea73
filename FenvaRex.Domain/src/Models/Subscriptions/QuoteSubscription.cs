/*
 * Subscription to quote changes whose behaviour comes from the generic base. The constructor
 * passes the manager, task factory and delay straight through, and the subscription exposes itself
 * as its own entity.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Models.Subscriptions;

public class QuoteSubscription : Subscription<IQuoteSubscription, QuoteChange>, IQuoteSubscription
{
    public QuoteSubscription(ISubscriptionManager<IQuoteSubscription> subscriptionManager, ITaskFactory taskFactory,
        TimeSpan subscriptionDelay)
        : base(subscriptionManager, taskFactory, subscriptionDelay)
    {
    }

    /// <summary>
    /// Returning this lets the base class hand this subscription to its manager.
    /// </summary>
    protected override IQuoteSubscription Entity => this;


    /// <summary>
    /// Any non-null quote subscription counts as equivalent; no fields are compared.
    /// </summary>
    public bool IsSubscriptionEquivalent(IQuoteSubscription entity)
    {
        return entity != null;
    }
}
