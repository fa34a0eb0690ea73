/*
 * Subscribes to prices for one market in MERGE mode and is the only subscription here whose
 * IsSnapshotRequired is true; a listener forwards PriceDTO values to the callback. It implements
 * ISubscription directly and is keyed by market id instead of client account.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions
{
    /// <summary>
    /// Dralelia subscription for price update
    /// </summary>
    internal class PriceSubscription : IPriceSubscription
    {
        public PriceSubscription(int marketId, Action<PriceDTO> updateReceivedAction, IListenerBase<PriceDTO> priceListener = null)
        {
            MarketId = marketId;
            // A null priceListener falls back to a PriceListener that wraps the callback, so
            // Schema always has a listener to read.
            UpdatesListener = priceListener ?? new PriceListener(updateReceivedAction);
        }

        #region Implementation of ISubscription

        public string Id => $"{DataAdapter}_{GroupName}";

        public int MarketId { get; }

        /// <summary>
        /// For market 7 it gives "PRICE.7" and the Id "PRICES_PRICE.7" with the flag off, and
        /// "ID.7" and "PRICES_ID.7" with it on.
        /// </summary>
        public string GroupName => UseNewAccountRestructureLogic ? $"ID.{MarketId}" : $"PRICE.{MarketId}";

        public string Mode => "MERGE";

        public string Schema => UpdatesListener.Schema;

        public bool IsSnapshotRequired => true;

        public string DataAdapter => "PRICES";

        public IListenerBase UpdatesListener { get; }

        public global::Dralelia.DotNetStandard.Client.SubscribedTableKey SubscribedKey { get; set; }
        public bool CommandLogic => false;

        public int SubscribingFailures { get; set; }

        public bool UseNewAccountRestructureLogic { get; set; }

        #endregion
    }
}
