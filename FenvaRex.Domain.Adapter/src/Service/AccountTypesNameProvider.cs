/*
 * Builds a display label from a user's account types, with the outcome depending on the current
 * user's roles. A single type gives its full name, while several give their short names sorted
 * alphabetically and joined with a slash. For NFA users, the Spread name is then shown as FX.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Adapter.Extensions;

namespace FenvaRex.Domain.Adapter.Service
{
    public class AccountTypesNameProvider : IAccountTypesNameProvider
    {
        private const char AccountTypesSeparator = '/';

        private readonly IUserRepository _userRepository;

        public AccountTypesNameProvider(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        public string Prepare(IEnumerable<AccountType> accountTypes)
        {
            var user = _userRepository.GetUser();

            // Obsato trading and digital gold users get no label at all; this check runs before
            // any account type is read, so an empty sequence is fine for them.
            if (user.Roles.IsObsatoTradingUser || user.Roles.IsDigitalGoldUser)
            {
                return string.Empty;
            }

            string result;
            // The sequence is enumerated twice here, once by Count and again by First or Select.
            // An empty sequence takes the else branch and yields an empty string.
            if (accountTypes.Count() == 1)
            {
                result = accountTypes.First().ToAccountTypeValue();
            }
            else
            {
                // Sorting makes the label independent of input order; short names B and A give
                // A/B.
                var accountTypesNames = accountTypes
                    .Select(x => x.ToShortAccountTypeValue())
                    .OrderBy(x => x);
                result = string.Join(AccountTypesSeparator, accountTypesNames);
            }

            if (user.Roles.IsNfaUser)
            {
                // The full name is replaced before the short one, so if the short name occurs
                // inside the full name, the full name is still swapped as a whole.
                result = result
                    .Replace(AccountType.Spread.ToAccountTypeValue(), "FX")
                    .Replace(AccountType.Spread.ToShortAccountTypeValue(), "FX");
            }

            return result;
        }
    }
}
