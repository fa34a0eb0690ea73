/*
 * Flattens a DMA orders response into one list of order change aggregates, mapping each half
 * through the injected mapper's own list rule.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public class DMAOrdersChangeMap : IMap
	{
		/// <summary>
		/// The registered lambda captures this field, so every mapping made by that rule goes
		/// through this instance's mapper.
		/// </summary>
		private readonly IMapper _mapper;

		public DMAOrdersChangeMap(IMapper mapper)
		{
			_mapper = mapper;
		}

		public void Register()
		{
			// Result holds the mapped plain orders first, then the stop orders, in source order.
			TypeAdapterConfig<DMAOrdersResponse, List<OrderChangeAggregate>>.NewConfig()
				.MapWith(src => _mapper.Map<List<OrderChangeAggregate>>(src.Orders)
					.Concat(_mapper.Map<List<OrderChangeAggregate>>(src.StopOrders))
					.ToList());
		}
	}
}
