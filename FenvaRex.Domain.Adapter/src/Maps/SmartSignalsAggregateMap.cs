/*
 * Registers how a list of API signal responses becomes a list of smart signals aggregates, with
 * the rule keyed on the list types rather than on single items.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class SmartSignalsAggregateMap : IMap
	{
		private readonly ISmartSignalsAggregateFactory _smartSignalsAggregateFactory;
		private readonly IMapper _mapper;

		public SmartSignalsAggregateMap(
			ISmartSignalsAggregateFactory smartSignalsAggregateFactory,
			IMapper mapper
		)
		{
			_smartSignalsAggregateFactory = smartSignalsAggregateFactory;
			_mapper = mapper;
		}

		/// <summary>
		/// The rule is on List to List, so mapping a single signal or another collection type does
		/// not reach it.
		/// </summary>
		public void Register()
		{
			// Maps the whole signal list at once so the partial Map method controls the result
			// list.
			TypeAdapterConfig<List<ApiSignalResponseDTO>, List<SmartSignalsAggregate>>.NewConfig().MapWith(x => SmartSignalsAggregateMap.Map(x));
		}
	}
}
