using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creation instance of <see cref="IOrdersSubscription"/>
    /// </summary>
    public class OrdersSubscriptionFactory : IOrdersSubscriptionFactory
    {
        /// <summary>
        /// Create new instance of <see cref="IOrdersSubscription"/>
        /// </summary>
        /// <param name="clientAccountId">Id of client account</param>
        /// <param name="updateReceivedAction">Action that will be executed, when new data arrived</param>
        /// <returns>Instance of <see cref="IOrdersSubscription"/></returns>
        public IOrdersSubscription Create(int clientAccountId, Action<OrderDTO> updateReceivedAction)
        {
            // The flag starts false, so the group is the shared "ORDERS" until a caller sets
            // UseNewAccountRestructureLogic.
            return new OrdersSubscription(clientAccountId, updateReceivedAction);
        }
    }
}
