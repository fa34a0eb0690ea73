/*
 * Registers how a DMA order type becomes an order type aggregate, through the class's static Map.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class OrderTypeMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<DMATypeType, OrderTypeAggregate>.NewConfig().MapWith(x => OrderTypeMap.Map(x));
		}
	}
}
