/*
 * Registers how one API market tag response becomes a list of market tag aggregates, with this
 * partial class's static Map building the list.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class MarketTagMap : IMap
	{
		private readonly IMarketTagFactory _marketTagFactory;
		private readonly IMapper _mapper;

		public MarketTagMap(IMarketTagFactory marketTagFactory, IMapper mapper)
		{
			_marketTagFactory = marketTagFactory;
			_mapper = mapper;
		}

		/// <summary>
		/// The rule lives in the global settings, so every mapping of this pair that uses them gets
		/// it.
		/// </summary>
		public void Register()
		{
			// One tag response expands into a list of tag aggregates.
			TypeAdapterConfig<ApiMarketTagResponseDTO, List<MarketTagAggregate>>.NewConfig().MapWith(x => MarketTagMap.Map(x));

		}
	}
}
