using Mapster;
using MapsterMapper;
using FenvaRex.Domain.Aggregates;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Requests;
using ZalneLix.Domain.Core.Helpers;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using ZalneLix.Domain.Core.Enums;
using ZalneLix.Domain.Core.Extensions;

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
