/*
 * Binds the ORDERSV2 adapter, in RAW mode, to one client account; the account id passed to the
 * constructor fixes both GroupName and Id.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

#region Using directives

#endregion

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// V2 orders table for one client account.
    /// </summary>
    internal class OrdersV2LsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, IOrdersV2LsTableSubscriptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersV2LsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "RAW"; }

        /// <summary>
        /// Account 3 yields Id ORDERSV2_prefix.3, where prefix is
        /// SubscriptionConstants.ItemNamePrefix.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "ORDERSV2"; }
    }
}
