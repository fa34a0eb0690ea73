/*
 * Ties the generic mapper base to OrderDTO. A new OrderMap is used whenever the optional map
 * argument is null.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class OrderMapper : MapperBase<OrderDTO>
    {
        public OrderMapper(IMap<OrderDTO> orderMap = null) : base(orderMap ?? new OrderMap())
        {
        }
    }
}
