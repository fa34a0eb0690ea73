using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IHeartbeatSubscriptionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IHeartbeatSubscription Create();
    }
}
