using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Aggregates;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Services.Dralelia.SignalR.NTM.HeartBeat.X.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
	public class HeartbeatChangeMap : IMap
	{
		public void Register()
		{
			// Domain is cast to int because the outgoing heartbeat carries a numeric domain.
			TypeAdapterConfig<HeartbeatChangeAggregate, HeartbeatChange>.NewConfig().MapWith(x => new HeartbeatChange
			{
				Timestamp = x.Timestamp,
				AccountCode = x.AccountCode,
				Domain = (int)x.Domain,
			});
		}
	}
}
