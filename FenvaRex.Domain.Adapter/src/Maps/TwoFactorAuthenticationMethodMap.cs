/*
 * Keeps an injected mapper and implements IMap; calling Register adds nothing to the mapper's
 * configuration.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class TwoFactorAuthenticationMethodMap : IMap
    {
        /// <summary>
        /// Stored from the constructor; Register does not use it.
        /// </summary>
        readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TwoFactorAuthenticationMethodMap(IMapper mapper)
        {
            _mapper = mapper;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
