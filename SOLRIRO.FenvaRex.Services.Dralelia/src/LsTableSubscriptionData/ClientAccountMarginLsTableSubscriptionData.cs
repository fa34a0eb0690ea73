/*
 * Describes a client account's margin table subscription: the CLIENTACCOUNTMARGIN adapter in MERGE
 * mode, with the account id passed to the shared client-account base class.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    internal class ClientAccountMarginLsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, IClientAccountMarginLsTableSubscriptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientAccountMarginLsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "MERGE"; }

        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "CLIENTACCOUNTMARGIN"; }
    }
}
