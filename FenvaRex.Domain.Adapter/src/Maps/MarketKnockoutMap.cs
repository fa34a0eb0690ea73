/*
 * Turns a bulk price message into a list of market knockout aggregates built by the knockout
 * factory.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public class MarketKnockoutMap : IMap
	{
		private readonly IMarketKnockoutFactory _marketKnockoutFactory;
		private readonly IMapper _mapper;

		public MarketKnockoutMap(IMarketKnockoutFactory marketKnockoutFactory, IMapper mapper)
		{
			_marketKnockoutFactory = marketKnockoutFactory;
			_mapper = mapper;
		}

		public void Register()
		{
			// MapWith replaces Mapster's member-by-member copy, so only the message's Instruments
			// reach the factory and every other field is ignored.
			TypeAdapterConfig<ApiBulkPriceMessageResponse, List<MarketKnockoutAggregate>>
				.NewConfig()
				.MapWith(x => _marketKnockoutFactory.CreateMarketKnockout(x.Instruments));
		}
	}
}
