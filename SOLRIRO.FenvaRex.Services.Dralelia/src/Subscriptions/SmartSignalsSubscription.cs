/*
 * Subscribes to smart signal state transitions on one fixed group in MERGE mode, not tied to any
 * account or market, and hands each SignalStateTransitionDraleliaDTO to the callback through a
 * listener.
 */
using System;

using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions
{
    /// <summary>
    /// Dralelia subscription for smart signals update
    /// </summary>
    internal class SmartSignalsSubscription : ISmartSignalsSubscription
    {
        public SmartSignalsSubscription(Action<SignalStateTransitionDraleliaDTO> updateReceivedAction, IListenerBase<SignalStateTransitionDraleliaDTO> smartSignalsListener = null)
        {
            // A null smartSignalsListener falls back to a SmartSignalsListener that wraps the
            // callback, so UpdatesListener is never null and Schema can read it.
            UpdatesListener = smartSignalsListener ?? new SmartSignalsListener(updateReceivedAction);
        }

        /// <summary>
        /// Both parts are constant, so every instance has the Id "PMASIGNALS_PMASIGNALS" whatever
        /// UseNewAccountRestructureLogic holds.
        /// </summary>
        public string Id => $"{DataAdapter}_{GroupName}";
        public string GroupName => "PMASIGNALS";
        public string Mode => "MERGE";
        public string Schema => UpdatesListener.Schema;
        public bool IsSnapshotRequired => false;
        public string DataAdapter => "PMASIGNALS";
        public IListenerBase UpdatesListener { get; }
        public global::Dralelia.DotNetStandard.Client.SubscribedTableKey SubscribedKey { get; set; }
        public bool CommandLogic => false;
        public int SubscribingFailures { get; set; }
        public bool UseNewAccountRestructureLogic { get; set; }
    }
}
