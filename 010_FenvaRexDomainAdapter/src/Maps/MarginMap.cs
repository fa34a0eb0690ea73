using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Margin.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class MarginMap : IMap
	{
		private readonly IMarginFactory _marginFactory;

		public MarginMap(IMarginFactory marginFactory)
		{
			_marginFactory = marginFactory;
		}

		public void Register()
		{
			// Builds the margin aggregate from the API margins through the partial Map method.
			TypeAdapterConfig<ApiMargins, MarginAggregate>.NewConfig().MapWith(x => MarginMap.Map(x));
		}
	}
}
