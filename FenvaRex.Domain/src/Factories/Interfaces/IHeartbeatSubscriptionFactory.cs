/*
 * Factory contract creating a heartbeat subscription; Create takes no arguments.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IHeartbeatSubscriptionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IHeartbeatSubscription Create();
    }
}
