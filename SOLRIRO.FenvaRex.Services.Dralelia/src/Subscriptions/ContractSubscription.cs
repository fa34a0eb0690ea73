/*
 * Subscribes to contract updates for one client account in RAW mode, delivering ContractDTO values
 * to the callback through a listener.
 */
using System;

using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions
{
    /// <summary>
    /// Dralelia subscription for contract update
    /// </summary>
    public class ContractSubscription : BaseClientAccountSubscription, IContractSubscription
    {
        /// <summary>
        /// Public so callers can refer to the adapter name; it also serves as the shared group name
        /// when UseNewAccountRestructureLogic is off.
        /// </summary>
        public const string ChannelName = "CONTRACT";

        public override string Mode => "RAW";
        public override string DataAdapter => ChannelName;

        public override string GroupName => UseNewAccountRestructureLogic ? base.GroupName : ChannelName;

        public ContractSubscription(
            int clientAccountId,
            Action<ContractDTO> updateReceivedAction,
            IListenerBase<ContractDTO> contractListener = null) : base(clientAccountId)
        {
            // A supplied listener wins; otherwise a ContractListener wraps the callback, so
            // UpdatesListener is never null.
            UpdatesListener = contractListener ??
                new ContractListener(updateReceivedAction);
        }
    }
}
