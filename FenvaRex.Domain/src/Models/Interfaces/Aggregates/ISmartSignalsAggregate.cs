/*
 * Describes an aggregate of smart signals that can be checked for equivalence against another
 * aggregate, raises SmartSignalChange notifications through its subscription, and returns its
 * signals as a list.
 */
namespace FenvaRex.Domain.Models.Interfaces.Aggregates
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Models.Subscriptions.Base;
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.ChangesNotifications;

    public interface ISmartSignalsAggregate :
        ISubscriptionEquivalentComparer<ISmartSignalsAggregate>,
        ISubscription<ISmartSignalsAggregate, SmartSignalChange>
    {
        /// <summary>
        /// Gets the smart signals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<ISmartSignal> GetSmartSignals();

        /// <summary>
        /// Both readable and settable; a null value means none is set.
        /// </summary>
        long? Progression { get; set; }
    }
}
