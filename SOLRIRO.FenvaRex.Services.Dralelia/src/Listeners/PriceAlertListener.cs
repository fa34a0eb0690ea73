/*
 * Ties the generic listener base to PriceAlertDTO updates. A PriceAlertMapper is created when no
 * mapper is supplied, and the callback and processor are forwarded unchanged.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    internal class PriceAlertListener : ListenerBase<PriceAlertDTO>
    {
        /// <summary>
        /// A null mapper is swapped for a new PriceAlertMapper. The processor reaches the base
        /// exactly as passed.
        /// </summary>
        public PriceAlertListener(Action<PriceAlertDTO> updateReceivedAction,
            IMapperBase<PriceAlertDTO> priceAlertMapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updateReceivedAction,
            priceAlertMapper ?? new PriceAlertMapper(), updatesProcessor)
        {
        }
    }
}
