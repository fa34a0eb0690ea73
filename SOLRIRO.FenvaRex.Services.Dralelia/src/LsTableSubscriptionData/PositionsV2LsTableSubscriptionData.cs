/*
 * Binds the POSITIONSV2 adapter, in RAW mode, to one client account; Schema is read from
 * UpdatesListener, which this class leaves unset for other code in the assembly to assign.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

#region Using directives

#endregion

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// V2 positions table for one client account.
    /// </summary>
    internal class PositionsV2LsTableSubscriptionData : ClientAccountLsTableSubscriptionDataBase, IPositionsV2LsTableSubscriptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionsV2LsTableSubscriptionData(int clientAccountId) : base(clientAccountId)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "RAW"; }

        /// <summary>
        /// Id becomes POSITIONSV2_ followed by the account group name.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "POSITIONSV2"; }
    }
}
