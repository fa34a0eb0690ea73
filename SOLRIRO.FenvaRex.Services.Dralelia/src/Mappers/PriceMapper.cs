/*
 * Ties the generic mapper base to PriceDTO. A new PriceMap is used when no map is passed.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    internal class PriceMapper : MapperBase<PriceDTO>
    {
        public PriceMapper(IMap<PriceDTO> priceMap = null) : base(priceMap ?? new PriceMap())
        {
        }
    }
}
