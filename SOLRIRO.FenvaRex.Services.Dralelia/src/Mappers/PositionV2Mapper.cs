/*
 * Ties the generic mapper base to PositionV2DTO. A new PositionV2Map is substituted whenever the
 * constructor is given no map.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class PositionV2Mapper : MapperBase<PositionV2DTO>
    {
        public PositionV2Mapper(IMap<PositionV2DTO> positionV2Map = null) : base(positionV2Map ?? new PositionV2Map())
        {
        }
    }
}
