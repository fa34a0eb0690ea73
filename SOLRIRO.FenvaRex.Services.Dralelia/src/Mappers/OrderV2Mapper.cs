/*
 * Ties the generic mapper base to OrderV2DTO. A new OrderV2Map is used when the optional map
 * argument is null.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class OrderV2Mapper : MapperBase<OrderV2DTO>
    {
        public OrderV2Mapper(IMap<OrderV2DTO> orderV2Map = null) : base(orderV2Map ?? new OrderV2Map())
        {
        }
    }
}
