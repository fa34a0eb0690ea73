/*
 * Describes the HEARTBEAT table subscription in MERGE mode and attaches a listener that delivers
 * HeartbeatDTO values to the given action.
 */
using System;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    internal class HeartbeatLsTableSubscriptionData : LsTableSubscriptionDataBase,
                                                      IHeartbeatLsTableSubscriptionData
    {
        private const string ChannelName = "HEARTBEAT";

        /// <summary>
        /// A listener passed in wins; otherwise one with its own updates processor wraps the action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HeartbeatLsTableSubscriptionData(
            Action<HeartbeatDTO> updateReceivedAction,
            IListenerBase<HeartbeatDTO> heartbeatListener = null)
        {
            // The built listener gets null as its second argument and a new UpdatesProcessor of
            // its own. When a listener is passed in, it is used instead and the action is not used
            // here.
            UpdatesListener = heartbeatListener ?? new HeartbeatListener(updateReceivedAction, null, new UpdatesProcessor());
        }

        public override string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get => "MERGE"; }

        /// <summary>
        /// With the base default group name, Id becomes HEARTBEAT_HEARTBEAT.
        /// </summary>
        public override string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get => ChannelName; }
    }
}
