/*
 * Registers how a DMA applicability type becomes an order applicability aggregate, through the
 * class's static Map.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.DMA.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class OrderApplicabilityMap : IMap
	{
		/// <summary>
		/// Lowercase short codes for the three applicabilities.
		/// </summary>
		private const string GoodTillCancelled = "gtc";
		private const string GoodTillDate = "gtd";
		private const string GoodForDay = "gfd";
		public void Register()
		{
			TypeAdapterConfig<DMAApplicabilityType, OrderApplicabilityAggregate>.NewConfig().MapWith(x => OrderApplicabilityMap.Map(x));
		}
	}
}
