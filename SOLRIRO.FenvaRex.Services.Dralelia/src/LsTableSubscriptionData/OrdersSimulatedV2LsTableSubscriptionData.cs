/*
 * Binds the ORDERSSIMULATEDV2 adapter, in RAW mode, to one client account; the snapshot and
 * command flags stay at the base default of false.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// Simulated V2 orders table for one client account.
    /// </summary>
    internal class OrdersSimulatedV2LsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, IOrdersSimulatedV2LsTableSubscriptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrdersSimulatedV2LsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "RAW"; }

        /// <summary>
        /// Id joins this adapter name, an underscore and the account group, so it differs from the
        /// ORDERSV2 Id of the same account.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "ORDERSSIMULATEDV2"; }
    }
}
