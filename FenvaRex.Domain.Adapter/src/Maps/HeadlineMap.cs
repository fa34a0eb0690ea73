/*
 * Reduces a headline response to the text of its first headline only. An empty headline list makes
 * the index throw.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps
{
	public class HeadlineMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<Rootobject, string>.NewConfig().MapWith(x => x.headlines.headline[0].headlineText);
		}
	}
}
