/*
 * Registers how one API price alert response becomes a price alert aggregate, with this partial
 * class's static Map performing the conversion and the constructor only storing what it is given.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Repositories;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class PriceAlertMap : IMap
	{
		private readonly IUserRepository _userRepository;
		private readonly IPriceAlertFactory _priceAlertFactory;
		private readonly IMapper _mapper;

		public PriceAlertMap(
			IUserRepository userRepository,
			IPriceAlertFactory priceAlertFactory,
			IMapper mapper
		)
		{
			_userRepository = userRepository;
			_priceAlertFactory = priceAlertFactory;
			_mapper = mapper;
		}

		/// <summary>
		/// Mapster builds and caches each pair's mapping when it is first used, so this should run
		/// before the first price alert is mapped.
		/// </summary>
		public void Register()
		{
			// Converts one API price alert into a price alert aggregate via the partial Map
			// method.
			TypeAdapterConfig<ApiPriceAlertResponseDTO, PriceAlertAggregate>.NewConfig().MapWith(x => PriceAlertMap.Map(x));
		}
	}
}
