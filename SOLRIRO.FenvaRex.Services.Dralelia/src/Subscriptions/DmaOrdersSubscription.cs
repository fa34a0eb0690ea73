/*
 * Subscribes to DMA order updates on one fixed group, not tied to any client account, and hands
 * DMAOrderDTO values to the callback through a listener. It implements ISubscription directly
 * instead of deriving from the account base class.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions
{
    /// <summary>
    /// Dralelia subscription for dma orders update
    /// </summary>
    public class DmaOrdersSubscription : IDmaOrdersSubscription
    {
        public DmaOrdersSubscription(Action<DMAOrderDTO> updateReceivedAction, IListenerBase<DMAOrderDTO> dmaOrdersListener = null)
        {
            UpdatesListener = dmaOrdersListener ?? new DmaOrdersListener(updateReceivedAction);
        }

        /// <summary>
        /// Both parts are constant, so Id is always "GTXORDERS_GTXORDERS" and every instance shares
        /// it.
        /// </summary>
        public string Id => $"{DataAdapter}_{GroupName}";
        public string GroupName => "GTXORDERS";
        public string Mode => "RAW";
        public string Schema => UpdatesListener.Schema;
        public bool IsSnapshotRequired => false;
        public string DataAdapter => "GTXORDERS";
        /// <summary>
        /// Get-only and assigned once in the constructor, either the injected listener or a new
        /// DmaOrdersListener, so Schema can always read it.
        /// </summary>
        public IListenerBase UpdatesListener { get; }
        public global::Dralelia.DotNetStandard.Client.SubscribedTableKey SubscribedKey { get; set; }
        public bool CommandLogic => false;
        public int SubscribingFailures { get; set; }
        public bool UseNewAccountRestructureLogic { get; set; }
    }
}
