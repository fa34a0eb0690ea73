/*
 * Adapting an order actions response to its own type runs the class's static CreateObject in place
 * of Mapster's default member copy.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class OrderActionMap : IMap
	{
		private readonly IOrderActionFactory _orderActionFactory;
		private readonly IMapper _mapper;

		public OrderActionMap(IOrderActionFactory orderActionFactory, IMapper mapper)
		{
			_orderActionFactory = orderActionFactory;
			_mapper = mapper;
		}

		public void Register()
		{
			// Keyed on identical source and destination types, so every Adapt of this DTO to
			// itself goes through CreateObject.
			TypeAdapterConfig<ApiOrderActionsResponseDTO, ApiOrderActionsResponseDTO>.NewConfig()
				.MapWith(x => OrderActionMap.CreateObject(x));
		}
	}
}
