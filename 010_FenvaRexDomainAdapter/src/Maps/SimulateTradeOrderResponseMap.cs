using MapsterMapper;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;


namespace FenvaRex.Domain.Adapter.Maps
{
	public class SimulateTradeOrderResponseMap : IMap
	{
		private readonly IMapper _mapper;

		public SimulateTradeOrderResponseMap(IMapper mapper)
		{
			_mapper = mapper;
		}
		/// <summary>
		/// Adds no mapping rule; the mapper is only stored.
		/// </summary>
		public void Register()
		{
		}

	}
}
