/*
 * Turns a client preference attribute into a string preference aggregate. Only the attribute's
 * value is used, and the injected preference factory decides which preference it resolves to.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;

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
			TypeAdapterConfig<ClientPreferenceAttribute, IPreferenceAggregate<string>>.NewConfig().MapWith(x => this._preferenceFactory.ResolvePreference(x.AttributeValue));
		}
	}
}
