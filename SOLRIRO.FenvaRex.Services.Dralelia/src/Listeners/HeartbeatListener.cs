/*
 * Ties the generic listener base to HeartbeatDTO updates. The callback and the processor are
 * forwarded unchanged, and a HeartbeatMapper is used when no mapper is supplied.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    public class HeartbeatListener : ListenerBase<HeartbeatDTO>
    {
        /// <summary>
        /// The null! defaults behave like plain null at run time, so the ?? below still substitutes
        /// a new HeartbeatMapper.
        /// </summary>
        public HeartbeatListener
        (
            Action<HeartbeatDTO> updateReceivedAction,
            IMapperBase<HeartbeatDTO> mapper = null!,
            IUpdatesProcessor updatesProcessor = null!
        ) : base(updateReceivedAction, mapper ?? new HeartbeatMapper(), updatesProcessor)
        {
        }
    }
}
