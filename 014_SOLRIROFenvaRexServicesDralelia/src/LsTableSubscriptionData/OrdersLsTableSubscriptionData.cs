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

        /// <summary>
        /// Auto-property with no setter or initializer, so it returns null in the code shown.
        /// </summary>
        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    }
}
