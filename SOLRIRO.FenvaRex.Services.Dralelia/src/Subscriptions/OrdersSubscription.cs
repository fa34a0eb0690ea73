/*
 * Subscribes to order updates for one client account in RAW mode, passing OrderDTO values to the
 * callback through a listener.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions
{
    /// <summary>
    /// Dralelia subscription for orders update
    /// </summary>
    internal class OrdersSubscription : BaseClientAccountSubscription, IOrdersSubscription
    {
        public OrdersSubscription(int clientAccountId, Action<OrderDTO> updateReceivedAction,
            IListenerBase<OrderDTO> orderListener = null) : base(clientAccountId)
        {
            // A null orderListener falls back to an OrdersListener that wraps the callback.
            UpdatesListener = orderListener ?? new OrdersListener(updateReceivedAction);
        }
        public override string Mode => "RAW";

        public override string DataAdapter => "ORDERS";

        /// <summary>
        /// Off: the shared group "ORDERS" and the Id "ORDERS_ORDERS"; on: account 7 gets the group
        /// "ID.7" and the Id "ORDERS_ID.7".
        /// </summary>
        public override string GroupName => UseNewAccountRestructureLogic ? base.GroupName : "ORDERS";
    }
}
