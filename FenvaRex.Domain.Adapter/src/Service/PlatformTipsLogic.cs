using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Service
{
    public class PlatformTipsLogic : IPlatformTipsLogic
    {
        private readonly IUserRepository _userRepository;

        public PlatformTipsLogic(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }
        
        /// <summary>
        /// Tips are hidden only for Obsato trading users; every other role sees them. The user is
        /// read on each access, not cached.
        /// </summary>
        public bool AreTipsEnabled => !_userRepository.GetUser().Roles.IsObsatoTradingUser;
    }
}
