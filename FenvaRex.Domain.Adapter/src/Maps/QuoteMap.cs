/*
 * Registers how a quote response becomes a quote aggregate through the class's static Map, which
 * also receives the IP region from the system values repository.
 */
using Mapster;
using MapsterMapper;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class QuoteMap : IMap
	{
		private readonly IQuoteFactory _quoteFactory;
		private readonly ISystemValuesRepository _systemValuesRepository;

		public QuoteMap(
			ISystemValuesRepository systemValuesRepository,
			IQuoteFactory quoteFactory
		)
		{
			_systemValuesRepository = systemValuesRepository;
			_quoteFactory = quoteFactory;
		}

		public void Register()
		{
			// The region is read inside the expression, so it is fetched each time a quote is
			// mapped, not once at registration.
			TypeAdapterConfig<ApiQuoteResponseDTO, QuoteAggregate>.NewConfig().MapWith(x => QuoteMap.Map(x, _systemValuesRepository.SystemInformation.IpRegion));
		}
	}
}
