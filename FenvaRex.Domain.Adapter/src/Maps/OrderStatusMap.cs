/*
 * Registers how DMA order metadata becomes an order status aggregate, through the class's static
 * Map.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class OrderStatusMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<DMAOrderMetaData, OrderStatusAggregate>.NewConfig().MapWith(x => OrderStatusMap.Map(x));
		}
	}
}
