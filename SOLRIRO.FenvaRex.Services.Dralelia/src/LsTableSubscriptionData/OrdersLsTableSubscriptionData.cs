/*
 * Binds the ORDERS adapter, in RAW mode, to one client account; no listener is set here, so
 * UpdatesListener must be assigned before Schema is read.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// Orders table for one client account.
    /// </summary>
    internal class OrdersLsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, IOrdersLsTableSubscriptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersLsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "RAW"; }

        /// <summary>
        /// For account 7 the Id is ORDERS_prefix.7, where prefix is
        /// SubscriptionConstants.ItemNamePrefix.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "ORDERS"; }
    }
}
