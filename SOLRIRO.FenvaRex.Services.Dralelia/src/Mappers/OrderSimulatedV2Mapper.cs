/*
 * Ties the generic mapper base to OrderSimulatedV2DTO. A new OrderSimulatedV2Map is created when
 * the constructor receives no map.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class OrderSimulatedV2Mapper : MapperBase<OrderSimulatedV2DTO>
    {
        public OrderSimulatedV2Mapper(IMap<OrderSimulatedV2DTO> orderSimulatedV2Map = null) : base(orderSimulatedV2Map ?? new OrderSimulatedV2Map())
        {
        }
    }
}
