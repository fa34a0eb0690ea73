/*
 * Factory contract creating a subscription for active DMA orders, taking no arguments.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IActiveDMAOrdersSubscriptionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActiveDMAOrdersSubscription Create();
    }
}
