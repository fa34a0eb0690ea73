using System;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;

    /// <summary>
    /// Signals table with no account or market key.
    /// </summary>
    internal class SmartSignalsLsTableSubscriptionData : LsTableSubscriptionDataBase,
                                                         ISmartSignalsLsTableSubscriptionData
    {
        /// <summary>
        /// Both arguments are accepted but not stored; the listener defaults to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalsLsTableSubscriptionData(
            Action<SignalStateTransitionDraleliaDTO> updateReceivedAction,
            IListenerBase<SignalStateTransitionDraleliaDTO> smartSignalsListener = null)
        {
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    }
}
