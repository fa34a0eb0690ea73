/*
 * Builds a restriction aggregate from an active restriction response, turning its order type,
 * order action and restriction reason into enum values.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public class RestrictionsMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<ApiRestrictionActiveResponseDTO, RestrictionAggregate>.NewConfig()
				.MapWith(x => new RestrictionAggregate(x.OrderType.EnTypeValueToEnum(), x.OrderAction.EnTypeValueToEnum(), x.RestrictionReason.EnumDescriptionValueToEnum()));
		}
	}
}
