/*
 * Registers how a direction aggregate becomes a boolean, through the class's static Map.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class DirectionMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<DirectionAggregate, bool>.NewConfig().MapWith(x => DirectionMap.Map(x));
		}
	}
}
