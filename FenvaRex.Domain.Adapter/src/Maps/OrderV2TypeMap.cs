/*
 * Registers how a DMA order response becomes a version-two order type aggregate, through the
 * class's static Map.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class OrderV2TypeMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<DMAOrderResponse, OrderTypeV2Aggregate>.NewConfig().MapWith(x => OrderV2TypeMap.Map(x));
		}
	}
}
