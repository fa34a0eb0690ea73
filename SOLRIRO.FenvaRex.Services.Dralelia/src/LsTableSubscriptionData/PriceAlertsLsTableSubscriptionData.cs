/*
 * Binds the PRICEALERTS adapter to one client account in MERGE mode, unlike the RAW order and
 * trade tables beside it; the group and Id derive from the account id.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// Price alerts table for one client account.
    /// </summary>
    internal class PriceAlertsLsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, IPriceAlertsLsTableSubscriptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertsLsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "MERGE"; }

        /// <summary>
        /// Account 5 gives Id PRICEALERTS_prefix.5, where prefix is
        /// SubscriptionConstants.ItemNamePrefix.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "PRICEALERTS"; }
    }
}
