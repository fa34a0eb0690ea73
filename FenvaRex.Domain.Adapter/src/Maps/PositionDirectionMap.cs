/*
 * Adapting a positions response to its own type runs the class's static Map in place of Mapster's
 * default member copy.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class PositionDirectionMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<ApiPositionsResponseDTO, ApiPositionsResponseDTO>.NewConfig()
				.MapWith(x => PositionDirectionMap.Map(x));
		}
	}
}
