/*
 * Binds the TRADEMARGIN adapter, in RAW mode, to one client account; the account id set at
 * construction fixes GroupName and therefore Id.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// Trade margin changes table for one client account.
    /// </summary>
    internal class TradeMarginChangesLsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, ITradeMarginChangesLsTableSubscriptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeMarginChangesLsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "RAW"; }

        /// <summary>
        /// The adapter name differs from the class name: Id uses TRADEMARGIN, so account 4 gives
        /// TRADEMARGIN_prefix.4.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "TRADEMARGIN"; }
    }
}
