/*
 * Registers how a whole price alert response becomes one price alerts aggregate, delegating to
 * this partial class's static Map, while single alerts use the separate per-alert rule.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class PriceAlertsAggregateMap : IMap
	{
		private readonly IPriceAlertAggregateFactory _priceAlertAggregateFactory;
		private readonly IMapper _mapper;

		public PriceAlertsAggregateMap(IPriceAlertAggregateFactory priceAlertAggregateFactory, IMapper mapper)
		{
			_priceAlertAggregateFactory = priceAlertAggregateFactory;
			_mapper = mapper;
		}

		/// <summary>
		/// One response yields one aggregate here, not a list as a per-item rule would.
		/// </summary>
		public void Register()
		{
			// Converts a whole price alert response into the alerts aggregate.
			TypeAdapterConfig<PriceAlertResponse, PriceAlertsAggregate>.NewConfig().MapWith(x => PriceAlertsAggregateMap.Map(x));
		}
	}
}
