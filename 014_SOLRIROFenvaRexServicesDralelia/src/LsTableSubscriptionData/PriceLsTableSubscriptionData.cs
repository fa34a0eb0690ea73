using System;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// Price table keyed by market id instead of client account, so it derives from the plain base
    /// and overrides GroupName itself.
    /// </summary>
    internal class PriceLsTableSubscriptionData : LsTableSubscriptionDataBase,
                                                      IPriceLsTableSubscriptionData
    {
        private readonly int _marketId;

        /// <summary>
        /// Only the market id is kept; the action and optional listener are not stored here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceLsTableSubscriptionData(
            int marketId,
            Action<PriceDTO> updateReceivedAction,
            IListenerBase<PriceDTO> priceListener = null)
        {
            _marketId = marketId;
        }

        public int MarketId { [MethodImpl(MethodImplOptions.NoInlining)]get => _marketId; }

        public override string GroupName { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Overrides the snapshot flag, the one table here that changes IsSnapshotRequired.
        /// </summary>
        public override bool IsSnapshotRequired { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    }
}
