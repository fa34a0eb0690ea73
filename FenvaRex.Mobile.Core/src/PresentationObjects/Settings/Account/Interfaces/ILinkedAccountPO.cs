using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces
{
    /// <summary>
    /// One trading account linked to the logged-in user, shown in account settings.
    /// </summary>
    public interface ILinkedAccountPO : IPOBase
    {
        int TradingAccountId { get; }

        /// <summary>
        /// An account can carry several codes; the two string members below give them as single
        /// text.
        /// </summary>
        List<string> TradingAccountCodes { get; }

        string LogonUserName { get; }

        AccountType TradingAccountType { get; }

        string TradingAccountName { get; }

        TradingAccountStatus TradingAccountStatus { get; }

        /// <summary>
        /// Settable so the list can mark which account is chosen.
        /// </summary>
        bool IsSelected { get; set; }

        string FormattedTradingAccountCodes { get; }

        string ConcatenatedTradingAccountCodes { get; }

        int ClientAccountId { get; }

        string AccountGroupName { get; }

        /// <summary>
        /// The credentials and trading account the session moves to; a row of the linked accounts
        /// list carries only its trading account.
        /// </summary>
        string Username { get; }

        string Password { get; }

        string Passkey { get; }

        FenvaRex.Domain.Models.Interfaces.IAccountInformation TradingAccount { get; }
    }
}
