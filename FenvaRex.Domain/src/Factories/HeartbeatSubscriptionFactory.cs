/*
 * Builds heartbeat subscriptions that share one subscription manager and one task factory, both
 * fixed at construction. Each Create call yields a new subscription and reads its delay from the
 * time span provider at that moment instead of caching it in the constructor.
 */
using FenvaRex.Domain.Models.Subscriptions;
using FenvaRex.Domain.Enums;
namespace FenvaRex.Domain.Factories
{
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
    using FenvaRex.Domain.Models.Subscriptions.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;
    

    /// <summary>
    /// The heartbeat subscription factory.
    /// </summary>
    public class HeartbeatSubscriptionFactory : IHeartbeatSubscriptionFactory
    {
        
        private readonly IHeartbeatSubscriptionManager _heartbeatSubscriptionManager;

        /// <summary>
        /// The _time span provider.
        /// </summary>
        private readonly ITimeSpanProvider _timeSpanProvider;
        
        /// <summary>
        /// Qualified name resolves to FenvaRex.Domain.Factories.Interfaces.ITaskFactory, the same
        /// type the constructor parameter uses through its using directive.
        /// </summary>
        private readonly Factories.Interfaces.ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HeartbeatSubscriptionFactory(
            IHeartbeatSubscriptionManager heartbeatSubscriptionManager,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            _heartbeatSubscriptionManager = heartbeatSubscriptionManager;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }
    

        public IHeartbeatSubscription Create()
        {
            // The SubscriptionDelay lookup runs on every call, so each new subscription gets
            // whatever span the provider returns at that time.
            return new HeartbeatSubscription(_heartbeatSubscriptionManager, _taskFactory, _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
        }
    }
}
