using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Services.Interfaces
{
    /// <summary>
    /// Trading account selection for the current client account.
    /// </summary>
    public interface ITradingAccountsService
    {
        IAccountInformation CurrentTradingAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Writable, so changing it switches the account that CurrentTradingAccount and AccountType
        /// describe.
        /// </summary>
        int SelectedTradingAccountId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;

            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        IList<IAccountInformation> TradingAccountsForCurrentlySelectedClientAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        AccountType AccountType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Resets the selection, for example on sign-out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearTradingAccount();

        [MethodImpl(MethodImplOptions.NoInlining)]
        IUserAccountInformation GetCurrentAccountInformation();

        /// <summary>
        /// The stored account information of the user's session; null when none is stored yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<IUserAccountInformation> GetUserAccountInformation(string username, string sessionId, int? clientAccountId = null);

        /// <summary>
        /// Loads and stores the account information of the session for the given client account.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task SetUserAccountInformation(string username, string sessionId, int? clientAccountId);

        /// <summary>
        /// Holds the session again and moves it to the given trading account's client account, with
        /// that trading account selected; the user is made again on the session.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task SwitchTradingAccount(IAccountInformation tradingAccount, string sessionId);

        /// <summary>
        /// Resolves which account id a market setting trades on. The overload below resolves it by
        /// account type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetTradingAccountIdFor(MarketSettingsType marketSettingsType);

        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetTradingAccountIdFor(AccountType accountType);
    }
}
