using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    /// <summary>
    /// Factory for create <see cref="IPriceSubscription"/> and assigns collection and updates action
    /// </summary>
    public interface IPriceSubscriptionFactory
    {
        /// <summary>
        /// Create new instance with your collection
        /// </summary>
        /// <param name="marketId">Id of market</param>
        /// <param name="updateReceivedAction">Action that will be executed, when new data arrived</param>
        /// <returns>Instance of <see cref="IPriceSubscription"/></returns>
        IPriceSubscription Create(int marketId, Action<PriceDTO> updateReceivedAction);
    }
}
