/*
 * Binds the QUOTES adapter, in RAW mode, to one client account, with no snapshot requested because
 * IsSnapshotRequired keeps the base value of false.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// Quote table for one client account.
    /// </summary>
    internal class QuoteLsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, IQuoteLsTableSubscriptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuoteLsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "RAW"; }

        /// <summary>
        /// For account 9 the Id is QUOTES_prefix.9, where prefix is
        /// SubscriptionConstants.ItemNamePrefix.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "QUOTES"; }
    }
}
