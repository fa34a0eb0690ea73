using System.Linq;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Extensions
{
    public static class UserAccountInformationExtensions
    {
        /// <summary>
        /// Accounts of the new structure belong to an account group (multi account support).
        /// </summary>
        public static bool IsNewAccountStructure(this IUserAccountInformation accountInformation) =>
            !string.IsNullOrEmpty(accountInformation.ClientAccounts
                .FirstOrDefault(clientAccount => clientAccount.ClientAccountId == accountInformation.ClientAccountId)?.AccountGroupName);
    }
}
