/*
 * Registers how a DMA simulate response becomes a simulated order aggregate; this stateless class
 * leaves the whole conversion to its static Map.
 */
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class SimulateOrderResponseMap : IMap
	{
		public void Register()
		{
			// Converts a simulation response into the simulated order aggregate.
			TypeAdapterConfig<SimulateResponse, OrderSimulateAggregate>.NewConfig().MapWith(x => SimulateOrderResponseMap.Map(x));
		}
	}
}
