/*
 * Registers how an API stop-limit order history response becomes its history aggregate, with this
 * partial class's static Map performing the conversion and the constructor only storing the
 * factories, repository and mapper it is given.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class StopLimitOrderHistoryMap : IMap
	{
		private readonly IStopLimitOrderFactory _stopLimitOrderFactory;
		private readonly ICurrencyRepository _currencyRepository;
		private readonly IFormattedDecimalFactory _formattedDecimalFactory;
		private readonly IMapper _mapper;

		public StopLimitOrderHistoryMap(
			IStopLimitOrderFactory stopLimitOrderFactory,
			ICurrencyRepository currencyRepository,
			IMapper mapper,
			IFormattedDecimalFactory formattedDecimalFactory)
		{
			_stopLimitOrderFactory = stopLimitOrderFactory;
			_currencyRepository = currencyRepository;
			_mapper = mapper;
			_formattedDecimalFactory = formattedDecimalFactory;
		}

		/// <summary>
		/// The rule goes into the global settings and replaces any earlier one for this pair.
		/// </summary>
		public void Register()
		{
			// Converts stop-limit order history into its aggregate via the partial Map method.
			TypeAdapterConfig<ApiStopLimitOrderHistoryResponseDTO, StopLimitOrderHistoryAggregate>.NewConfig().MapWith(x => StopLimitOrderHistoryMap.Map(x));
		}
	}
}
