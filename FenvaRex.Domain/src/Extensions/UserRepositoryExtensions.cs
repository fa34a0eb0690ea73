using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Extensions
{
    public static class UserRepositoryExtensions
    {
        /// <summary>
        /// A user is logged in and trades cash equities (no CFD tickets).
        /// </summary>
        public static bool IsCashEquityUserLoggedIn(this IUserRepository userRepository) =>
            userRepository.TryGetUser(out IUser user) && user.IsAuthenticated && user.Roles?.IsCashEquityUser == true;
    }
}
