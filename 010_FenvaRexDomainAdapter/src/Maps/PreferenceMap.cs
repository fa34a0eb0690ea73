using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Aggregates;
using ZalneLix.Domain.Core.Enums;
using ZalneLix.Domain.Core.StaticHelpers;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.ClientPreferences.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public class PreferenceMap : IMap
	{
		private readonly IPreferenceFactory<string> _preferenceFactory;

		public PreferenceMap(IPreferenceFactory<string> preferenceFactory)
		{
			_preferenceFactory = preferenceFactory;
		}

		public void Register()
		{
			// Only the attribute value is passed on; the factory decides which preference type it
			// becomes.
			TypeAdapterConfig<ClientPreferenceAttribute, IPreferenceAggregate<string>>.NewConfig().MapWith(x => this._preferenceFactory.ResolvePreference(x.AttributeValue));
		}
	}
}
