using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Service
{
    /// <summary>
    /// Derives preference keys from the current user held in the user repository.
    /// </summary>
    public class ClientPreferencesKeysProvider : IClientPreferencesKeysProvider
    {
        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientPreferencesKeysProvider(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }
    }
}
