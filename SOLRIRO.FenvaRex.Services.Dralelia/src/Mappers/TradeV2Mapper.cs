/*
 * Ties the generic mapper base to TradeV2DTO. A new TradeV2Map is substituted when the optional
 * map argument is null.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Mappers
{
    public class TradeV2Mapper : MapperBase<TradeV2DTO>
    {
        public TradeV2Mapper(IMap<TradeV2DTO> tradeV2Map = null) : base(tradeV2Map ?? new TradeV2Map())
        {
        }
    }
}
