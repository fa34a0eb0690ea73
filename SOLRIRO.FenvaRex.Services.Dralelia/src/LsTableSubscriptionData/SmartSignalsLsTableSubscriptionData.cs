/*
 * Describes the smart-signals subscription: the PMASIGNALS adapter in MERGE mode, with the group
 * defaulting to the adapter name, and a listener that delivers SignalStateTransitionDraleliaDTO
 * values to the given action.
 */
using System;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
    using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;

    internal class SmartSignalsLsTableSubscriptionData : LsTableSubscriptionDataBase,
                                                         ISmartSignalsLsTableSubscriptionData
    {
        /// <summary>
        /// A listener passed in wins; otherwise one with its own updates processor wraps the action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalsLsTableSubscriptionData(
            Action<SignalStateTransitionDraleliaDTO> updateReceivedAction,
            IListenerBase<SignalStateTransitionDraleliaDTO> smartSignalsListener = null)
        {
            // Each instance builds its own UpdatesProcessor unless a listener is passed in; in
            // that case the action is not used here.
            UpdatesListener = smartSignalsListener ?? new SmartSignalsListener(updateReceivedAction, null, new UpdatesProcessor());
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "MERGE"; }

        /// <summary>
        /// Through the base defaults, Id resolves to PMASIGNALS_PMASIGNALS.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => "PMASIGNALS"; }
    }
}
