/*
 * Ties the generic mapper base to DMAOrderDTO. A new DMAOrderMap is created when the
 * tradeMarginMap argument is null.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class DMAOrderMapper : MapperBase<DMAOrderDTO>
    {
        public DMAOrderMapper(IMap<DMAOrderDTO> tradeMarginMap = null) : base(tradeMarginMap ?? new DMAOrderMap())
        {
        }
    }
}
