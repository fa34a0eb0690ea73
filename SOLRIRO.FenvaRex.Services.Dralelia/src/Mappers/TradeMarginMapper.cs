/*
 * Ties the generic mapper base to TradeMarginDTO. A new TradeMarginMap is created whenever the
 * constructor receives no map.
 */
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class TradeMarginMapper : MapperBase<TradeMarginDTO>
    {
        public TradeMarginMapper(IMap<TradeMarginDTO> tradeMarginMap = null) : base(tradeMarginMap ?? new TradeMarginMap())
        {
        }
    }
}
