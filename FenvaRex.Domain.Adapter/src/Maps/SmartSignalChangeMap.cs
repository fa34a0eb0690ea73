/*
 * Registers how a smart signal change becomes the outgoing strategy volume, copying the account
 * code, horizons and threshold unchanged.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps
{
	public class SmartSignalChangeMap : IMap
	{
		private readonly IMapper _mapper;

		public SmartSignalChangeMap(IMapper mapper)
		{
			_mapper = mapper;
		}

		/// <summary>
		/// Only the members in this initializer are set; any other StrategyVolume member keeps its
		/// default.
		/// </summary>
		public void Register()
		{
			// MarketId is cast to int for the outgoing strategy volume payload.
			TypeAdapterConfig<SmartSignalChangeAggregate, StrategyVolume>.NewConfig().MapWith(x => new StrategyVolume
			{
				AccountCode = x.AccountCode,
				LongHorizon = x.LongHorizon,
				MarketId = (int)x.MarketId,
				ShortHorizon = x.ShortHorizon,
				Threshold = x.Threshold,
			});
		}
	}
}
