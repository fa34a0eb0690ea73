/*
 * Registers how a position change details aggregate becomes a DMA position response, through the
 * class's static Map, in place of the default member mapping.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class PositionV2ChangeMap : IMap
	{
		private readonly IMapper _mapper;

		public PositionV2ChangeMap(IMapper mapper)
		{
			_mapper = mapper;
		}

		public void Register()
		{
			TypeAdapterConfig<PositionChangeDetailsAggregate, DMAPositionResponse>.NewConfig()
				.MapWith(x => PositionV2ChangeMap.Map(x));
		}
	}
}
