/*
 * Ties the generic listener base to SignalStateTransitionDraleliaDTO updates. A SmartSignalsMapper
 * is used when no mapper is supplied, and the callback and processor are forwarded as given.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    internal class SmartSignalsListener : ListenerBase<SignalStateTransitionDraleliaDTO>
    {
        /// <summary>
        /// A null mapper falls back to a new SmartSignalsMapper. The update callback receives the
        /// mapped signal transition DTOs through the base.
        /// </summary>
        public SmartSignalsListener(Action<SignalStateTransitionDraleliaDTO> updateReceivedAction,
            IMapperBase<SignalStateTransitionDraleliaDTO> smartSignalsMapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updateReceivedAction,
            smartSignalsMapper ?? new SmartSignalsMapper(), updatesProcessor)
        {
        }
    }
}
