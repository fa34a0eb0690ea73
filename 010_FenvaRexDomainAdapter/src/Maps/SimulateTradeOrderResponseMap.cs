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
		private readonly IMapper _mapper;

		public SimulateTradeOrderResponseMap(IMapper mapper)
		{
			_mapper = mapper;
		}
		public void Register()
		{
			// The simulation's result is the class that computes Successful from its status.
			TypeAdapterConfig<ApiSimulateTradeOrderResponseDTO, ISimulateTradeOrderResponse>.NewConfig().MapWith(x => _mapper.Map<SimulateTradeOrderResponse>(x));
		}

	}
}
