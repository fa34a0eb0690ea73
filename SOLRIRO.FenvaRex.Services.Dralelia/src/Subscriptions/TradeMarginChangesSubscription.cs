/*
 * Subscribes to trade margin changes for one client account in RAW mode, forwarding TradeMarginDTO
 * values to the callback through a listener.
 */
using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions
{
    /// <summary>
    /// Dralelia subscription for trade margin update
    /// </summary>
    internal class TradeMarginChangesSubscription : BaseClientAccountSubscription, ITradeMarginChangesSubscription
    {
        public TradeMarginChangesSubscription(int clientAccountId, Action<TradeMarginDTO> updateReceivedAction,
            IListenerBase<TradeMarginDTO> tradeMarginListener = null) : base(clientAccountId)
        {
            // Prefers the injected listener; a null one is replaced by a TradeMarginListener that
            // wraps the callback.
            UpdatesListener = tradeMarginListener ??
                new TradeMarginListener(updateReceivedAction);
        }

        public override string Mode => "RAW";
        public override string DataAdapter => "TRADEMARGIN";
        /// <summary>
        /// Flag off: the shared "TRADEMARGIN" group; flag on: "ID.{account}", so account 5 gets the
        /// Id "TRADEMARGIN_ID.5".
        /// </summary>
        public override string GroupName => UseNewAccountRestructureLogic ? base.GroupName : "TRADEMARGIN";
    }
}
