/*
 * Registers on Mapster's global config how a favourite signal request becomes a
 * FavouriteSignalsDTO. The single market and signal pair is wrapped in a one-item list, which is
 * set for the current user's client account.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using Mapster;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO;

namespace FenvaRex.Domain.Adapter.Maps.Signals
{
    /// <summary>
    /// Depends only on the user repository, for the user details a favourite signal request
    /// carries.
    /// </summary>
    public class FavouriteSignalRequestMap : IMap
    {
        readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FavouriteSignalRequestMap(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        /// <summary>
        /// The user lookup runs inside the MapWith lambda, so the client account is read each time
        /// a request is mapped, not once at registration. A later change of current trading account
        /// therefore shows in later mappings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            // One favourite, for the user's current client account.
            TypeAdapterConfig<IFavouriteSignalRequest, FavouriteSignalsDTO>.NewConfig()
                .MapWith(src => new FavouriteSignalsDTO
                {
                    ClientAccountId = _userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                    FavouriteSignals = new List<FavouriteDTO> { new FavouriteDTO { MarketId = src.MarketId, SignalId = src.SignalId } }
                });
        }
    }
}
