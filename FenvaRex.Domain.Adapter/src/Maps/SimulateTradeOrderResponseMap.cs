using Mapster;
using MapsterMapper;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;


namespace FenvaRex.Domain.Adapter.Maps
{
	public class SimulateTradeOrderResponseMap : IMap
	{
		private static readonly TypeAdapterConfig ResponseConfig = new TypeAdapterConfig();

		private readonly IMapper _mapper;

		public SimulateTradeOrderResponseMap(IMapper mapper)
		{
			_mapper = mapper;
		}
		public void Register()
		{
			// The simulation's result is the class that computes Successful from its status (copied by a config of its own,
			// which holds no rule for the interface, so the copy cannot come back to this rule).
			TypeAdapterConfig<ApiSimulateTradeOrderResponseDTO, ISimulateTradeOrderResponse>.NewConfig().MapWith(x => x.Adapt<SimulateTradeOrderResponse>(ResponseConfig));
		}

	}
}
