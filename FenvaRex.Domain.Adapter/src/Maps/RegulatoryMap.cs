/*
 * Registers how API regulatory status details become a regulatory aggregate, leaving the
 * conversion entirely to this partial class's static Map.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class RegulatoryMap : IMap
	{
		public void Register()
		{
			// Converts regulatory status details into the regulatory aggregate.
			TypeAdapterConfig<ApiRegulatoryStatusDetailsResponseDTO, RegulatoryAggregate>.NewConfig().MapWith(x => RegulatoryMap.Map(x));
		}
	}
}
