using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Models.Enums;

namespace FenvaRex.Domain.Adapter.Service
{
    public class UserAccountIdsProvider : IUserAccountIdsProvider
    {
        private readonly IUserRepository _userRepository;

        public UserAccountIdsProvider(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        public IList<int> GetTradingAccountIds() =>
            _userRepository.GetUser().TradingAccountsForCurrentlySelectedClientAccount.Select(account => account.TradingAccountId).ToList();

        public int GetCurrentClientAccountId() => _userRepository.GetUser().CurrentTradingAccount.ClientAccountId;

        /// <summary>
        /// The first trading account of the type, among those of the selected client account.
        /// </summary>
        public int GetTradingAccountId(AccountType accountType) =>
            _userRepository.GetUser().TradingAccountsForCurrentlySelectedClientAccount
                .First(account => account.TradingAccountType == accountType).TradingAccountId;

        public IEnumerable<int> GetUserAccounts()
        {
            // Expects a current user. If there is none, the access on the next line throws.
            var user = _userRepository.GetUser();

            // The ids are computed lazily, so they reflect the account list at the time of
            // enumeration.
            return user.TradingAccountsForCurrentlySelectedClientAccount.Select(info => info.TradingAccountId);
        }
    }
}
