/*
 * Binds the TRADESV2 adapter, in RAW mode, to one client account; the class is public, like the
 * contract and direct market access tables.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// V2 trades table for one client account.
    /// </summary>
    public class TradesV2LsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, ITradesV2LsTableSubscriptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradesV2LsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "RAW"; }

        /// <summary>
        /// Account 8 gives Id TRADESV2_prefix.8, where prefix is
        /// SubscriptionConstants.ItemNamePrefix.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "TRADESV2"; }
    }
}
