/*
 * Registers how a history transaction lookup type becomes a lookup aggregate, through the class's
 * static Map.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public partial class LookupMap : IMap
	{
		private readonly ILookupFactory _lookupFactory;

		public LookupMap(ILookupFactory lookupFactory)
		{
			_lookupFactory = lookupFactory;
		}

		public void Register()
		{
			// NewConfig replaces any earlier rule for this type pair, so the last registration
			// wins.
			TypeAdapterConfig<HistoryTransactionLookupType, LookupAggregate>.NewConfig().MapWith(x => LookupMap.Map(x));
		}
	}
}
