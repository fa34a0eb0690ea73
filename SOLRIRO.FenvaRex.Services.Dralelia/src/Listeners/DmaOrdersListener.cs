/*
 * Ties the generic listener base to DMAOrderDTO updates. When the caller gives no mapper, a
 * DMAOrderMapper is created. The callback and the optional updates processor are forwarded as
 * given.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    internal class DmaOrdersListener : ListenerBase<DMAOrderDTO>
    {
        /// <summary>
        /// A null mapper falls back to a new DMAOrderMapper. The processor argument, null or not,
        /// goes to the base as is.
        /// </summary>
        public DmaOrdersListener(Action<DMAOrderDTO> updateReceivedAction,
            IMapperBase<DMAOrderDTO> dmaOrdersMapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updateReceivedAction,
            dmaOrdersMapper ?? new DMAOrderMapper(), updatesProcessor)
        {
        }
    }
}
