using System;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    /// <summary>
    /// Factory for create <see cref="ISubscription"/> and assigns collection and updates action
    /// </summary>
    public interface ISubscriptionFactory<out TSubscription, out TDTO> where TSubscription : ISubscription
    {
        /// <summary>
        /// Create new instance with your collection
        /// </summary>
        /// <param name="updateReceivedAction">Action that will be executed, when new data arrived</param>
        /// <returns>Instance of <typeparamref name="TSubscription"/></returns>
        TSubscription Create(Action<TDTO> updateReceivedAction);
    }
}
