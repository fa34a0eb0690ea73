/*
 * Describes one market's price subscription: the PRICES adapter in MERGE mode with a snapshot
 * requested, grouped by market id, and a listener that delivers PriceDTO values to the given
 * action.
 */
using System;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.Constants;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    internal class PriceLsTableSubscriptionData : LsTableSubscriptionDataBase,
                                                      IPriceLsTableSubscriptionData
    {
        /// <summary>
        /// Set once in the constructor; it fixes GroupName and, through GroupName, Id.
        /// </summary>
        private readonly int _marketId;

        /// <summary>
        /// A listener passed in wins; otherwise a price listener with its own updates processor
        /// wraps the action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceLsTableSubscriptionData(
            int marketId,
            Action<PriceDTO> updateReceivedAction,
            IListenerBase<PriceDTO> priceListener = null)
        {
            _marketId = marketId;
            UpdatesListener = priceListener ?? new PriceListener(updateReceivedAction, null, new UpdatesProcessor());
        }

        public int MarketId { [MethodImpl(MethodImplOptions.NoInlining)]get => _marketId; }

        /// <summary>
        /// For market 42 the group is ItemNamePrefix followed by ".42", and Id is "PRICES_"
        /// followed by that group.
        /// </summary>
        public override string GroupName { [MethodImpl(MethodImplOptions.NoInlining)]get => $"{SubscriptionConstants.ItemNamePrefix}.{_marketId}"; }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "MERGE"; }

        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "PRICES"; }

        /// <summary>
        /// Overrides the base default of false, so this subscription asks for a snapshot.
        /// </summary>
        public override bool IsSnapshotRequired { [MethodImpl(MethodImplOptions.NoInlining)]get => true; }
    }
}
