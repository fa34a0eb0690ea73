/*
 * Registers two Mapster conversions that meet at the domain direction: a price alert direction
 * becomes a trade side, and a domain direction becomes the endpoint's order direction.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.Common;
using Direction = FenvaRex.Domain.Enums.Direction;
using DirectionDTO = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderDirectionType;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class AlertDirectionToDirectionMap : IMap
    {
        [SourceTrace]
        public void Register()
        {
            // Only Rising gives Buy and every other value gives Sell; the rule below likewise
            // keeps only Buy as Buy.
            TypeAdapterConfig<AlertDirection, Direction>.NewConfig()
                .MapWith(src => src == AlertDirection.Rising ? Direction.Buy : Direction.Sell);
            TypeAdapterConfig<Direction, DirectionDTO>.NewConfig()
                .MapWith(src => src == Direction.Buy ? DirectionDTO.Buy : DirectionDTO.Sell);



        }
    }
}
