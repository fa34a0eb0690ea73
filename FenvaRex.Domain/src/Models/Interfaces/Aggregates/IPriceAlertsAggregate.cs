namespace FenvaRex.Domain.Models.Interfaces.Aggregates
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Models.Subscriptions.Interfaces;

    /// <summary>
    /// Price alerts for one subscription; equivalence comparison lets a caller reuse an existing
    /// aggregate in place of a duplicate.
    /// </summary>
    public interface IPriceAlertsAggregate :
        ISubscriptionEquivalentComparer<IPriceAlertsAggregate>
    {
        /// <summary>
        /// Gets a value indicating whether this instance is max alert amount reached.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is max alert amount reached; otherwise, <c>false</c>.
        /// </value>
        bool IsMaxAlertAmountReached { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets the price alert subscription.
        /// </summary>
        /// <value>
        /// The price alert subscription.
        /// </value>
        IPriceAlertsAggregatePriceAlertSubscription PriceAlertSubscription
        {
            // Subscription that delivers changes to this aggregate's alerts.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Gets the price alerts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<IPriceAlert> GetPriceAlerts();
    }

}
