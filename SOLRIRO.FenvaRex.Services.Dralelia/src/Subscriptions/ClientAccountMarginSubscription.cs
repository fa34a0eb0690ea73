/*
 * Subscribes to margin updates for one client account in MERGE mode, sending each
 * ClientAccountMarginDTO to the callback through a listener.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions
{
    /// <summary>
    /// Dralelia subscription for client account margin update
    /// </summary>
    internal class ClientAccountMarginSubscription : BaseClientAccountSubscription, IClientAccountMarginSubscription
    {
        public override string Mode => "MERGE";
        public override string DataAdapter => "CLIENTACCOUNTMARGIN";

        /// <summary>
        /// With UseNewAccountRestructureLogic off, every account shares the group
        /// "CLIENTACCOUNTMARGIN" and the Id "CLIENTACCOUNTMARGIN_CLIENTACCOUNTMARGIN"; with it on,
        /// account 42 gets the group "ID.42".
        /// </summary>
        public override string GroupName => UseNewAccountRestructureLogic ? base.GroupName : "CLIENTACCOUNTMARGIN";

        public ClientAccountMarginSubscription(int clientAccountId, Action<ClientAccountMarginDTO> updateReceivedAction,
            IListenerBase<ClientAccountMarginDTO> clientAccountMarginListener = null) : base(clientAccountId)
        {
            // An injected listener takes precedence; null falls back to a listener that wraps the
            // callback.
            UpdatesListener = clientAccountMarginListener ?? new ClientAccountMarginListener(updateReceivedAction);
        }
    }
}
