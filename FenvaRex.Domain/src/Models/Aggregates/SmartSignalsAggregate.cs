/*
 * Wraps a list of smart signals as a single subscription entity on the smart-signals subscription
 * manager, with SmartSignalChange as its change type. The list is kept by reference and
 * GetSmartSignals hands back that same list, so any later edits the caller makes to it show
 * through. Progression is a settable value that this class never reads itself.
 */
namespace FenvaRex.Domain.Models.Aggregates
{
    #region
    using System;
    using System.Collections.Generic;
    using FenvaRex.Domain.ChangesNotifications;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Interfaces.Aggregates;
    using FenvaRex.Domain.Models.Subscriptions.Base;
    #endregion

    /// <summary>
    /// The smart signals of one request, subscribed together for their state changes.
    /// </summary>
    internal class SmartSignalsAggregate : Subscription<ISmartSignalsAggregate, SmartSignalChange>, ISmartSignalsAggregate
    {
        private readonly IList<ISmartSignal> _smartSignals;

        public SmartSignalsAggregate(ISmartSignalsSubscriptionManager smartSignalsSubscriptionManager, IList<ISmartSignal> smartSignals,
            ITaskFactory taskFactory, TimeSpan subscriptionDelay)
            : base(smartSignalsSubscriptionManager, taskFactory, subscriptionDelay)
        {
            _smartSignals = smartSignals;
        }

        protected override ISmartSignalsAggregate Entity => this;

        public long? Progression { get; set; }

        public IList<ISmartSignal> GetSmartSignals()
        {
            return _smartSignals;
        }

        /// <summary>
        /// Any non-null aggregate counts as equivalent, whatever signals it holds; only null does
        /// not.
        /// </summary>
        public bool IsSubscriptionEquivalent(ISmartSignalsAggregate entity)
        {
            return entity != null;
        }
    }
}
