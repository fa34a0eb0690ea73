/*
 * Describes a client account as the logged-in user sees it: identity, contact and culture, trading
 * accounts, holders, linked accounts, contract, regulatory data and restrictions. It is also an
 * IAccountInformation. Its explicit implementations forward the trading-account members to
 * CurrentTradingAccount, so using it as a single account reads the currently selected trading
 * account.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Models.Enums;
    using System.Collections.Generic;

    public interface IUserAccountInformation : IAccountInformation
    {
        int ClientAccountId { get; }
        IAccountInformation CurrentTradingAccount { get; }
        bool IsCashEquityClient { get; }
        string LogonUserName { get; }
        string PersonalEmailAddress { get; }
        int CultureId { get; }
        string ClientAccountCurrency { get; }
        ClientType ClientType { get; }
        IList<IAccountInformation> AllTradingAccounts { get; }
        int ActiveAccountsCount { get; }
        bool HasMultipleEmailAddresses { get; }
        bool IsNfaEnabledClient { get; }
        IAccountHolder AccountHolderWithLegalPartyAvailable { get; }
        bool? IsFifo { get; }
        long? DaysUntilExpiryForDemo { get; }
        int? LegalPartyUniqueReference { get; }
        bool Is2FAEnabledAO { get; }
        bool IsDMAClient { get; }
        IList<IAccountHolder> AccountHolders { get; }
        IList<IUserAccountInformation> LinkedClientAccounts { get; }
        IList<IClientAccount> ClientAccounts { get; }
        IContract Contract { get; }
        IRegulatory Regulatory { get; }
        IList<IRestrictions> Restrictions { get; }
        bool IsHedgeAllowed { get; }        
        int AccountOperatorId { get; }
        bool IsMetaTraderClient { get; set; }

        /// <summary>
        /// A linked client account is reached on the log-on's own session: it has no password or
        /// passkey of its own.
        /// </summary>
        string AuthenticationPassword => null;

        /// <summary>
        /// Null by default, for the same reason as the password.
        /// </summary>
        string AuthenticationPasskey => null;

        /// <summary>
        /// Requires CurrentTradingAccount to be set, since each of these forwarded members
        /// dereferences it.
        /// </summary>
        int IAccountInformation.TradingAccountId => CurrentTradingAccount.TradingAccountId;
        string IAccountInformation.TradingAccountCode => CurrentTradingAccount.TradingAccountCode;
        TradingAccountStatus IAccountInformation.TradingAccountStatus => CurrentTradingAccount.TradingAccountStatus;
        AccountType IAccountInformation.TradingAccountType => CurrentTradingAccount.TradingAccountType;
        string IAccountInformation.TradingAccountName => CurrentTradingAccount.TradingAccountName;
        /// <summary>
        /// The MetaTrader flag maps to IsMetaTraderClient for both reading and writing.
        /// </summary>
        bool IAccountInformation.IsMetaTraderUser { get => IsMetaTraderClient; set => IsMetaTraderClient = value; }
        /// <summary>
        /// A read returns this account's AccountOperatorId, but a write sets it on
        /// CurrentTradingAccount. So a write need not change what the next read returns.
        /// </summary>
        int IAccountInformation.AccountOperatorId { get => AccountOperatorId; set => CurrentTradingAccount.AccountOperatorId = value; }
    }
}
