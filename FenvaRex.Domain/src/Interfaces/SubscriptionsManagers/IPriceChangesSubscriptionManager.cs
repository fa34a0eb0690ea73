/*
 * Manages price change subscriptions per market and adds one call that drops every subscription at
 * once.
 */
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Interfaces.SubscriptionsManagers
{
    public interface IPriceChangesSubscriptionManager : ISubscriptionManager<IMarket>
    {
        void UnsubscribeAll();
    }
}
