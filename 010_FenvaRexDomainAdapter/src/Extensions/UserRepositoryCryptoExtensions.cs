using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Adapter.Extensions
{
	public static class UserRepositoryCryptoExtensions
	{
		/// <summary>
		/// A user is logged in and has a crypto trading account.
		/// </summary>
		public static bool IsCryptoUserLoggedIn(this IUserRepository userRepository) =>
			userRepository.TryGetUser(out IUser user) && user.IsAuthenticated && user.Roles?.IsCryptoUser == true;
	}
}
