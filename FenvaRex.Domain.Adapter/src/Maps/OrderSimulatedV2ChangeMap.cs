/*
 * Registers the reverse rule that turns a simulated V2 order change in the domain into API change
 * details, with this partial class's static Map doing the conversion.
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
	public partial class OrderSimulatedV2ChangeMap : IMap
	{
		private readonly IMapper _mapper;

		public OrderSimulatedV2ChangeMap(IMapper mapper)
		{
			_mapper = mapper;
		}

		/// <summary>
		/// MapWith replaces the whole mapping, so no member is copied by name and the result is
		/// only what Map returns.
		/// </summary>
		public void Register()
		{
			// Turns a simulated change in the domain back into the API payload shape for the
			// request.
			TypeAdapterConfig<OrderSimulatedV2ChangeDetailsAggregate, OrderSimulatedV2ChangeDetailsApi>.NewConfig()
				.MapWith(x => OrderSimulatedV2ChangeMap.Map(x));
		}
	}
}
