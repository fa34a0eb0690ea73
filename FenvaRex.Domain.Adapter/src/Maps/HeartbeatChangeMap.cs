/*
 * Copies a heartbeat change aggregate's timestamp and account code into a new HeartbeatChange,
 * storing its domain enum as its underlying integer.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using Mapster;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps
{
	public class HeartbeatChangeMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<HeartbeatChangeAggregate, HeartbeatChange>.NewConfig().MapWith(x => new HeartbeatChange
			{
				Timestamp = x.Timestamp,
				AccountCode = x.AccountCode,
				Domain = (int)x.Domain,
			});
		}
	}
}
