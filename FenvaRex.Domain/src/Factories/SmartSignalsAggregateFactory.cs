/*
 * Wraps a list of smart signals in an aggregate that uses the shared smart-signals subscription
 * manager and task factory. On each Create it reads SubscriptionDelay from the time-span provider.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Aggregates;
using FenvaRex.Domain.Enums;
namespace FenvaRex.Domain.Factories
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
    using FenvaRex.Domain.Services.Interfaces;

    #endregion

    /// <summary>
    /// Builds the smart-signals aggregate. It receives the subscription manager that supplies
    /// signal updates, and the time-span and task factories for timing and background work.
    /// </summary>
    public class
        SmartSignalsAggregateFactory : ISmartSignalsAggregateFactory
    {
        /// <summary>
        /// This manager is shared by every aggregate this factory builds.
        /// </summary>
        private readonly ISmartSignalsSubscriptionManager _smartSignalsSubscriptionManager;

        private readonly ITimeSpanProvider _timeSpanProvider;

        private readonly ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalsAggregateFactory(
            ISmartSignalsSubscriptionManager smartSignalsSubscriptionManager,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            _smartSignalsSubscriptionManager = smartSignalsSubscriptionManager;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }
    

        public ISmartSignalsAggregate Create(IList<ISmartSignal> smartSignals)
        {
            // Unlike the price-alert aggregate factory, this passes a delay value, not the
            // provider. The aggregate therefore gets the delay as it stood when it was created.
            // The task factory comes before the delay.
            return new SmartSignalsAggregate(_smartSignalsSubscriptionManager, smartSignals, _taskFactory, _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
        }
    }
}
