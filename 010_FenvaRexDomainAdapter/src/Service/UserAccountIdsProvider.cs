using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Service
{
    public class UserAccountIdsProvider : IUserAccountIdsProvider
    {
        private readonly IUserRepository _userRepository;

        public UserAccountIdsProvider(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        public IEnumerable<int> GetUserAccounts()
        {
            // Expects a current user. If CurrentUser is null, the access on the next line throws.
            var user = _userRepository.CurrentUser;

            // The ids are computed lazily, so they reflect the account list at the time of
            // enumeration.
            return user.UserAccountInformation.Select(info => info.AccountId);
        }
    }
}
