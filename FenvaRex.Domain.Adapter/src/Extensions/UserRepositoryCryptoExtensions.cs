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

		/// <summary>
		/// A MetaTrader user is logged in: the app gives such a user its limited shell (news, calendar, funding), with no trading.
		/// </summary>
		public static bool IsLimitedAccessMetaTraderUserLoggedIn(this IUserRepository userRepository) =>
			userRepository.TryGetUser(out IUser user) && user.IsAuthenticated && user.Roles?.IsMetaTraderUser == true;
	}
}
