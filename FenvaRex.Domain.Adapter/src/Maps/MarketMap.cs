/*
 * Registers the rule that turns an API market response into a market aggregate, handing the whole
 * conversion to this partial class's static Map.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class MarketMap : IMap
	{
		private readonly IMarketFactory _marketFactory;
		private readonly IMapper _mapper;

		public MarketMap(IMarketFactory marketFactory, IMapper mapper)
		{
			_marketFactory = marketFactory;
			_mapper = mapper;
		}

		/// <summary>
		/// NewConfig replaces any earlier rule for this source and target pair in the global
		/// settings.
		/// </summary>
		public void Register()
		{
			// Converts one API market response into a market aggregate through the partial Map
			// method.
			TypeAdapterConfig<ApiMarketResponseDTO, MarketAggregate>.NewConfig().MapWith(x => MarketMap.Map(x));
		}
	}
}
