/*
 * Binds direct market access orders for one client account to the GTXORDERS adapter in RAW mode;
 * the group and Id come from the account id through the base class.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// Direct market access orders table for one client account.
    /// </summary>
    public class DmaOrdersLsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, IDmaOrdersLsTableSubscriptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DmaOrdersLsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "RAW"; }

        /// <summary>
        /// Id becomes GTXORDERS_ followed by the account group name.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "GTXORDERS"; }
    }
}
