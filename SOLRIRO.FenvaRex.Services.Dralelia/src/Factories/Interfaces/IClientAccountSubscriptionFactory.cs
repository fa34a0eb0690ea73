using System;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    /// <summary>
    /// Factory for create <see cref="IClientAccountSubscription"/> and his updates action
    /// </summary>
    public interface IClientAccountSubscriptionFactory<out TSubscription, out TDTO> where TSubscription : IClientAccountSubscription
    {
        /// <summary> 
        /// Create new instance with your collection
        /// </summary>
        /// <param name="clientAccountId">Id of client account</param>
        /// <param name="updateReceivedAction">Action that will be executed, when new data arrived</param>
        /// <returns>Instance of <typeparamref name="TSubscription"/></returns>
        TSubscription Create(int clientAccountId, Action<TDTO> updateReceivedAction);
    }
}
