using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creation instance of <see cref="IQuoteSubscription"/>
    /// </summary>
    public class QuoteSubscriptionFactory : IQuoteSubscriptionFactory
    {
        /// <summary>
        /// Create new instance of <see cref="IQuoteSubscription"/>
        /// </summary>
        /// <param name="clientAccountId">Id of client account</param>
        /// <param name="updateReceivedAction">Action that will be executed, when new data arrived</param>
        /// <returns>Instance of <see cref="IQuoteSubscription"/></returns>
        public IQuoteSubscription Create(int clientAccountId, Action<QuoteDTO> updateReceivedAction)
        {
            // The flag starts false, so the group is "QUOTES" until a caller sets
            // UseNewAccountRestructureLogic.
            return new QuoteSubscription(clientAccountId, updateReceivedAction);
        }
    }
}
