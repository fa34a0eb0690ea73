using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creation instance of <see cref="ITradeMarginChangesSubscription"/>
    /// </summary>
    public class TradeMarginChangesSubscriptionFactory : ITradeMarginChangesSubscriptionFactory
    {
        /// <summary>
        /// Create new instance of <see cref="ITradeMarginChangesSubscription"/>
        /// </summary>
        /// <param name="clientAccountId">Id of client account</param>
        /// <param name="updateReceivedAction">Action that will be executed, when new data arrived</param>
        /// <returns>Instance of <see cref="ITradeMarginChangesSubscription"/></returns>
        public ITradeMarginChangesSubscription Create(int clientAccountId, Action<TradeMarginDTO> updateReceivedAction)
        {
            // The flag starts false, so the group is "TRADEMARGIN" until a caller sets
            // UseNewAccountRestructureLogic.
            return new TradeMarginChangesSubscription(clientAccountId, updateReceivedAction);
        }
    }
}
