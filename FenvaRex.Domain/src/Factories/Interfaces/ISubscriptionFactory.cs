/*
 * Builds four kinds of subscription, each from its own subscription manager type.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    /// <summary>
    /// The overload is chosen by the static type of the manager argument. An argument whose class
    /// implements two of these manager interfaces is ambiguous, and so is a bare null; either needs
    /// a cast.
    /// </summary>
    public interface ISubscriptionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IPositionsV2Subscription Create(IPositionsV2SubscriptionManager subscriptionManager);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActiveOrdersSubscription Create(IOrdersSubscriptionManager subscriptionManager);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActiveDMAOrdersSubscription Create(IDMAOrdersSubscriptionManager subscriptionManager);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrdersV2Subscription Create(IOrdersV2SubscriptionManager subscriptionManager);
    }
}
