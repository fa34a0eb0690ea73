/*
 * A subscription manager for price alert aggregates, adding no members of its own.
 */
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Interfaces.SubscriptionsManagers
{
    public interface IPriceAlertSubscriptionManager : ISubscriptionManager<IPriceAlertsAggregate>
    {
    }
}
