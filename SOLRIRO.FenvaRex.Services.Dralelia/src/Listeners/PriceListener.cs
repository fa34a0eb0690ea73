/*
 * Ties the generic listener base to PriceDTO updates. A PriceMapper is used when none is passed,
 * and the callback and processor go straight to the base.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    internal class PriceListener : ListenerBase<PriceDTO>
    {
        /// <summary>
        /// A null mapper falls back to a new PriceMapper. The updates processor is forwarded
        /// unchanged.
        /// </summary>
        public PriceListener(Action<PriceDTO> updateReceivedAction,
            IMapperBase<PriceDTO> priceMapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updateReceivedAction,
            priceMapper ?? new PriceMapper(), updatesProcessor)
        {
        }
    }
}
