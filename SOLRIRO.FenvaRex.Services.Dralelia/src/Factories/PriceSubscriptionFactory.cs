/*
 * Builds price subscriptions for a single market and passes the update callback through to each
 * new subscription.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creation instance of <see cref="IPriceSubscription"/>
    /// </summary>
    public class PriceSubscriptionFactory : IPriceSubscriptionFactory
    {
        /// <summary>
        /// No listener is passed here, so the subscription builds its own PriceListener around
        /// updateReceivedAction, and marketId later forms its group name.
        /// </summary>
        public IPriceSubscription Create(int marketId, Action<PriceDTO> updateReceivedAction)
        {
            return new PriceSubscription(marketId, updateReceivedAction);
        }
    }
}
