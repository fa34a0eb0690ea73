/*
 * Subscribes to price alert updates for one client account in MERGE mode, with a listener
 * forwarding PriceAlertDTO values to the callback.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions
{
    /// <summary>
    /// Dralelia subscription for price alerts update
    /// </summary>
    internal class PriceAlertsSubscription : BaseClientAccountSubscription, IPriceAlertsSubscription
    {
        public override string Mode => "MERGE";
        public override string DataAdapter => "PRICEALERTS";

        /// <summary>
        /// With UseNewAccountRestructureLogic off it keeps the shared "PRICEALERTS" group; with it
        /// on it switches to the base class's per-account "ID.{id}" group, which changes Id too.
        /// </summary>
        public override string GroupName => UseNewAccountRestructureLogic ? base.GroupName : "PRICEALERTS";

        public PriceAlertsSubscription(int clientAccountId, Action<PriceAlertDTO> updateReceivedAction, IListenerBase<PriceAlertDTO> priceAlertListener = null) : base(clientAccountId)
        {
            // The injected listener is used first, and a default PriceAlertListener otherwise.
            UpdatesListener = priceAlertListener ?? new PriceAlertListener(updateReceivedAction);
        }
    }
}
