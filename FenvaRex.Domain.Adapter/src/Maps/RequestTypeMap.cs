/*
 * Registers how a DMA request type becomes a request type aggregate, through the class's static
 * Map.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class RequestTypeMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<DMARequestType, RequestTypeAggregate>.NewConfig().MapWith(x => RequestTypeMap.Map(x));
		}

	}
}
