using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
        }
    }
}
