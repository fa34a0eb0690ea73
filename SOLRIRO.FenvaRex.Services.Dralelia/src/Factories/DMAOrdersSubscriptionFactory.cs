using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creation instance of <see cref="IDmaOrdersSubscription"/>
    /// </summary>
    public class DMAOrdersSubscriptionFactory : IDMAOrdersSubscriptionFactory
    {
        /// <summary>
        /// Create new instance of <see cref="IDmaOrdersSubscription"/>
        /// </summary>
        /// <param name="updateReceivedAction">Action that will be executed, when new data arrived</param>
        /// <returns>Instance of <see cref="IDmaOrdersSubscription"/></returns>
        public IDmaOrdersSubscription Create(Action<DMAOrderDTO> updateReceivedAction)
        {
            // The result does not depend on any id; each call yields a subscription with the same
            // Id.
            return new DmaOrdersSubscription(updateReceivedAction);
        }
    }
}
