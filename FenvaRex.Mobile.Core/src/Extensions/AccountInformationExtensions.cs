/*
 * Gives an account's code by reading its trading account code directly.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class AccountInformationExtensions
    {
        public static string AccountCode(this IAccountInformation account) => account.TradingAccountCode;
    }
}
