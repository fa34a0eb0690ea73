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
        private readonly ISmartSignalsSubscriptionManager _smartSignalsSubscriptionManager;

        private readonly ITimeSpanProvider _timeSpanProvider;

        private readonly ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalsAggregateFactory(
            ISmartSignalsSubscriptionManager smartSignalsSubscriptionManager,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
        }
    }
}
