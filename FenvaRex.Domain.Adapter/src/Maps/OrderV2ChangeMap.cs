/*
 * Registers how a domain order change becomes the order change details sent to the API, with this
 * partial class's static Map doing the work.
 */
using Mapster;
using MapsterMapper;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using FenvaRex.Domain.Factories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Factories;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class OrderV2ChangeMap : IMap
	{
		private readonly IMapper _mapper;

		public OrderV2ChangeMap(IMapper mapper)
		{
			_mapper = mapper;
		}

		/// <summary>
		/// Whatever Map returns is the whole result, and Mapster adds no member copying on top of
		/// MapWith.
		/// </summary>
		public void Register()
		{
			// Turns a domain order change into the API change payload that is sent out.
			TypeAdapterConfig<OrderChangeDetailsAggregate, OrderChangeDetailsApi>.NewConfig()
				.MapWith(x => OrderV2ChangeMap.Map(x));
		}
	}
}
