/*
 * Registers on Mapster's global config how a MarketInfoDTO becomes an ISignalMarketInfo. The
 * injected factory builds it from the DTO's ID, name, favourite flag and favourite ID.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Signals;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO;

namespace FenvaRex.Domain.Adapter.Maps.Signals
{
    /// <summary>
    /// Holds the market info factory, used to build SignalMarketInfo models.
    /// </summary>
    public class SignalMarketInfoMap : IMap
    {
        readonly ISignalMarketInfoFactory _signalMarketInfoFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SignalMarketInfoMap(ISignalMarketInfoFactory signalMarketInfoFactory)
        {
            _signalMarketInfoFactory = signalMarketInfoFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // The lambda captures the factory, so the factory is called once per mapped DTO.
            TypeAdapterConfig<MarketInfoDTO, ISignalMarketInfo>.NewConfig()
                .MapWith(src => _signalMarketInfoFactory.Create(src.Id, src.Name, src.MyFavourite, src.FavouriteId));
        }
    }
}
