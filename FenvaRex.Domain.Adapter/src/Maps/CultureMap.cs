/*
 * Sends every string-to-string conversion Mapster makes through the class's Culture method, so
 * each mapped string member passes through it.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class CultureMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<string, string>.NewConfig().MapWith(x => Culture(x));
		}
	}
}
