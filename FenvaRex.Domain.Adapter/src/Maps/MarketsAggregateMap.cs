/*
 * Registers how a markets result becomes a list of markets aggregates, handing the whole
 * conversion to this partial class's static Map.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class MarketsAggregateMap : IMap
	{
		private readonly IMarketsAggregateFactory _marketsFactory;
		private readonly IMapper _mapper;

		public MarketsAggregateMap(IMarketsAggregateFactory marketsFactory, IMapper mapper)
		{
			_marketsFactory = marketsFactory;
			_mapper = mapper;
		}

		/// <summary>
		/// A request for List&lt;MarketsAggregate&gt; is a different type pair and does not use
		/// this IList rule.
		/// </summary>
		public void Register()
		{
			// One markets result can yield several aggregates, hence the list target.
			TypeAdapterConfig<MarketsResult, IList<MarketsAggregate>>.NewConfig().MapWith(x => MarketsAggregateMap.Map(x));
		}
	}
}
