/*
 * Registers how a CFD place-order request becomes a place-order response aggregate, with this
 * partial class's static Map doing the conversion.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class PlaceOrderResponseMap : IMap
	{
		private readonly IPlaceOrderResponseFactory _placeOrderResponseFactory;

		public PlaceOrderResponseMap(IPlaceOrderResponseFactory placeOrderResponseFactory)
		{
			_placeOrderResponseFactory = placeOrderResponseFactory;
		}

		/// <summary>
		/// The source type is the outgoing request, so callers map the request they sent, not a
		/// reply.
		/// </summary>
		public void Register()
		{
			// Builds the place-order result from the outgoing CFD request itself.
			TypeAdapterConfig<CFDPlaceOrderRequest, PlaceOrderResponseAggregate>.NewConfig().MapWith(x => PlaceOrderResponseMap.Map(x));
		}
	}
}
