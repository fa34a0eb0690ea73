/*
 * Describes a client account's contract table subscription, read in RAW mode from the CONTRACT
 * adapter.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

#region Using directives

#endregion

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    public class ContractLsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, IContractLsTableSubscriptionData
    {
        /// <summary>
        /// Exposed as a public constant; DataAdapter returns this same value.
        /// </summary>
        public const string ChannelName = "CONTRACT";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContractLsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "RAW"; }

        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => ChannelName; }
    }
}
