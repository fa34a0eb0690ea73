/*
 * Sets up two-way Mapster conversion between the domain inactivity timeout and its presentation
 * object, which keeps the source in OriginalValue and maps it back from there.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    public class InactivityTimeoutPOMap : IMap
	{
		public void Register()
		{
			TypeAdapterConfig<Domain.Models.Interfaces.IInactivityTimeout, InactivityTimeoutPO>
				.NewConfig()
				.Map(destination => destination.OriginalValue, source => source)
                .Ignore(destination => destination.ShouldBeSelected);

			TypeAdapterConfig<InactivityTimeoutPO, Domain.Models.InactivityTimeout>
				.NewConfig()
				.Map(destination => destination, source => source.OriginalValue);
		}
	}
}
