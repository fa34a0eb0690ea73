/*
 * Ties the generic mapper base to HeartbeatDTO. A new HeartbeatMap is substituted when no map is
 * passed to the constructor.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class HeartbeatMapper : MapperBase<HeartbeatDTO>
    {
        public HeartbeatMapper(IMap<HeartbeatDTO> heartbeatMap = null) : base(heartbeatMap ?? new HeartbeatMap())
        {
        }
    }
}
