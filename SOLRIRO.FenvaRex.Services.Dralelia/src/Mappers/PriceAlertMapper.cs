/*
 * Ties the generic mapper base to PriceAlertDTO. A new PriceAlertMap is created when the optional
 * map argument is null.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class PriceAlertMapper : MapperBase<PriceAlertDTO>
    {
        public PriceAlertMapper(IMap<PriceAlertDTO> priceAlertMap = null) : base(priceAlertMap ?? new PriceAlertMap())
        {
        }
    }
}
