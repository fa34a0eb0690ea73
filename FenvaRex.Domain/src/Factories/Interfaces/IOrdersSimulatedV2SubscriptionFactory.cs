/*
 * Builds an IOrdersSimulatedV2Subscription without any inputs.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IOrdersSimulatedV2SubscriptionFactory
    {
        /// <summary>
        /// Takes no subscription manager, unlike every ISubscriptionFactory overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrdersSimulatedV2Subscription Create();
    }
}
