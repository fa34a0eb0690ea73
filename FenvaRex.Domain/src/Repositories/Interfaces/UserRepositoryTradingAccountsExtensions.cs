/*
 * Builds trading-account identities from the logged-in user's account data, pairing each account
 * id with the user name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public static class UserRepositoryTradingAccountsExtensions
    {
        /// <summary>
        /// The trading accounts of the selected client account, or only the current one; none
        /// without a logged-in user.
        /// </summary>
        public static Task<HashSet<ITradingAccount>> GetTradingAccountsAsync(this IUserRepository userRepository, bool ofSelectedClientAccount, CancellationToken cancellationToken = default)
        {
            // Without a user the task completes with null, not with an empty set.
            if (!userRepository.TryGetUser(out IUser user))
                return Task.FromResult<HashSet<ITradingAccount>>(null);

            // A missing selected-account list becomes empty, and a null current account is
            // dropped, so the second branch gives zero or one entries.
            var accounts = ofSelectedClientAccount
                ? user.TradingAccountsForCurrentlySelectedClientAccount ?? new List<IAccountInformation>()
                : new List<IAccountInformation> { user.CurrentTradingAccount }.Where(account => account != null).ToList();
            return Task.FromResult(accounts.Select(account => (ITradingAccount)new TradingAccount(account.TradingAccountId, user.Username)).ToHashSet());
        }

        /// <summary>
        /// The logged-in user, else null.
        /// </summary>
        public static IUser TryGetUser(this IUserRepository userRepository) =>
            userRepository.TryGetUser(out IUser user) ? user : null;

        /// <summary>
        /// Record equality compares the id and the user name, so duplicate ids from the list
        /// collapse into one HashSet entry.
        /// </summary>
        private sealed record TradingAccount(int TradingAccountId, string UserName) : ITradingAccount;
    }
}
