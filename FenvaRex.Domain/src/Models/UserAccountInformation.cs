/*
 * Presents the signed-in user's account data as one object. The constructor only stores the lists
 * and services it is given. Most getters resolve the current trading account again on every read,
 * then look up the matching client account, account operator or contract in the stored lists.
 * Nothing is cached, so a change in the trading accounts service's selection shows up on the next
 * read. Values taken from the client account throw when no match exists, while values taken from
 * the operator fall back to null or false. The shared Empty instance answers every member without
 * any account data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Validators;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Read model for the signed-in user. Most values come from the current trading account (the
    /// selected one, else the first) and the client account it points to.
    /// </summary>
    internal class UserAccountInformation : IUserAccountInformation
    {
        /// <summary>
        /// Read only by IsHedgeAllowed, which passes the plugin's value straight through.
        /// </summary>
        private readonly IInterestingItemsPlugin _interestingItemsPlugin;
        /// <summary>
        /// Searched by AccountOperatorForCurrentTradingAccount for the entry whose
        /// AccountOperatorId equals the current trading account's.
        /// </summary>
        private readonly IList<IAccountOperator> _accountOperators;
        /// <summary>
        /// Searched by Contract for the entry whose ContractId equals the current client account's.
        /// </summary>
        private readonly IList<IContract> _contracts;
        /// <summary>
        /// Supplies the selected trading account id that CurrentTradingAccount and
        /// LinkedClientAccounts compare against. It is asked on every read, and the id is never
        /// stored here.
        /// </summary>
        private readonly ITradingAccountsService _tradingAccountsService;
        private readonly string logonUserName;
        private readonly string emailAddress;
        /// <summary>
        /// Order matters: the first entry becomes the current account whenever no entry matches the
        /// selected id.
        /// </summary>
        private readonly IList<IAccountInformation> tradingAccounts;
        /// <summary>
        /// CurrentClientAccount matches this list by ClientAccountId against the current trading
        /// account.
        /// </summary>
        private readonly IList<IClientAccount> clientAccounts;
        private readonly bool hasMultipleEmailAddresses;
        private readonly IAccountHolder accountHolder;
        private readonly int? legalPartyUniqueRef;
        /// <summary>
        /// The only field of this class that can change after construction, through the
        /// IsMetaTraderClient setter.
        /// </summary>
        private bool isMetaTraderClient = false;
		/// <summary>
		/// Shared null object that gives defaults instead of throwing when no user data is loaded.
		/// </summary>
		public static readonly IUserAccountInformation Empty =
            new EmptyUserAccountInformation();

        /// <summary>
        /// Never returned as stored when it has entries; LinkedClientAccounts filters it on each
        /// read.
        /// </summary>
        private readonly IList<IUserAccountInformation> _linkedClientAccounts;
        private readonly IRegulatory _regulatory;
        private readonly IList<IAccountHolder> _accountHolders;
        private readonly IList<IRestrictions> _restrictions;

        /// <summary>
        /// Only stores its arguments and checks none of them. The lists are kept by reference, so
        /// later changes the caller makes to them are seen by every getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserAccountInformation(ITradingAccountsService tradingAccountsService,
            IInterestingItemsPlugin interestingItemsPlugin,
            string logonUserName,
            string emailAddress,
            bool hasMultipleEmailAddresses,
            int? legalPartyUniqueReference,
            IList<IAccountInformation> tradingAccounts,
            IList<IAccountHolder> accountHolders,
            IList<IUserAccountInformation> linkedClientAccounts,
            IList<IClientAccount> clientAccounts,
            IList<IAccountOperator> accountOperators,
            IList<IContract> contracts,
            IRegulatory regulatory,
            IAccountHolder accountHolderWithLegalPartyAvailable,
            IList<IRestrictions> restrictions)
        {
            _tradingAccountsService = tradingAccountsService;
            _interestingItemsPlugin = interestingItemsPlugin;
            this.logonUserName = logonUserName;
            this.emailAddress = emailAddress;
            this.hasMultipleEmailAddresses = hasMultipleEmailAddresses;
            legalPartyUniqueRef = legalPartyUniqueReference;
            this.tradingAccounts = tradingAccounts;
            this.clientAccounts = clientAccounts;
            _accountOperators = accountOperators;
            _contracts = contracts;

            _accountHolders = accountHolders;
            _linkedClientAccounts = linkedClientAccounts;
            _regulatory = regulatory;
            accountHolder = accountHolderWithLegalPartyAvailable;
            _restrictions = restrictions;
        }

        public IAccountInformation CurrentTradingAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An empty or null list gives null instead of throwing, so callers must handle a
                // missing current account; the account the trading accounts service has selected (a
                // switch's) is the current one, else the first entry in the list.
                if (tradingAccounts.IsNullOrEmpty())
                    return null;

                // Example: with accounts 10 and 20 and 20 selected, account 20 is returned. If 30
                // is selected, or the service is null, the comparison is false for every entry and
                // account 10 is returned.
                return tradingAccounts.FirstOrDefault(account => account.TradingAccountId == _tradingAccountsService?.SelectedTradingAccountId) ?? tradingAccounts.First();
            }
        }

        private IClientAccount CurrentClientAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws if no client account matches the current trading account's
                // ClientAccountId, and also when there are no trading accounts, since
                // CurrentTradingAccount is then null; every property built on this getter shares
                // both failure modes.
                return clientAccounts.First(_ => _.ClientAccountId == CurrentTradingAccount.ClientAccountId);
            }
        }
        /// <summary>
        /// An empty operator list yields null without reading CurrentTradingAccount, because
        /// FirstOrDefault never calls the predicate. If there are operators but no trading
        /// accounts, the predicate reads a null current account and throws.
        /// </summary>
        private IAccountOperator AccountOperatorForCurrentTradingAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Yields null when no operator matches; Is2FAEnabledAO depends on that and treats
                // null as false.
                return _accountOperators.FirstOrDefault(accountOperator => CurrentTradingAccount.AccountOperatorId == accountOperator.AccountOperatorId);
            }
        }

        public string LogonUserName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return logonUserName; }
        }
        /// <summary>
        /// Has no null check, so it throws when there are no trading accounts. IsCashEquityClient
        /// below returns false in that case.
        /// </summary>
        public int ClientAccountId => CurrentTradingAccount.ClientAccountId;
        /// <summary>
        /// The null-conditional makes the comparison run against null when there is no current
        /// account, so the result is false, not an exception.
        /// </summary>
        public bool IsCashEquityClient => CurrentTradingAccount?.TradingAccountType == AccountType.CashEquity;
        public string PersonalEmailAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return emailAddress; }
        }
        /// <summary>
        /// Read from the client account matched to the current trading account, so it throws in the
        /// same cases as CurrentClientAccount.
        /// </summary>
        public int CultureId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CurrentClientAccount.CultureId; }
        }
        /// <summary>
        /// The attribute only makes the compiler warn callers. The value is still the current
        /// client account's currency.
        /// </summary>
        [Obsolete("Use ICurrencyRepository.FindAccountCurrency() instead.")]
        public string ClientAccountCurrency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CurrentClientAccount.ClientAccountCurrency; }
        }
        /// <summary>
        /// Returns the stored list itself, closed accounts included. A caller that changes it also
        /// changes what CurrentTradingAccount and ActiveAccountsCount see.
        /// </summary>
        public IList<IAccountInformation> AllTradingAccounts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tradingAccounts; }
        }
        public IList<IClientAccount> ClientAccounts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return clientAccounts; }
        }
        /// <summary>
        /// Counts only accounts whose status is Open. For statuses Open, any other status and Open,
        /// it returns 2. A null list makes LINQ's Count throw, while CurrentTradingAccount treats
        /// null as empty.
        /// </summary>
        public int ActiveAccountsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tradingAccounts.Count(account => account.TradingAccountStatus == TradingAccountStatus.Open); }
        }

        public bool HasMultipleEmailAddresses
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return hasMultipleEmailAddresses; }
        }

        /// <summary>
        /// True only when an operator matches and its flag is true; a missing operator gives false
        /// rather than null.
        /// </summary>
        public bool IsNfaEnabledClient
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AccountOperatorForCurrentTradingAccount?.IsNFAEnabledClient == true;
        }

        public IAccountHolder AccountHolderWithLegalPartyAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => accountHolder;
        }
        /// <summary>
        /// Stays null when no operator matches, so a missing operator can be told apart from a
        /// false flag, unlike IsNfaEnabledClient and IsDMAClient.
        /// </summary>
        public bool? IsFifo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AccountOperatorForCurrentTradingAccount?.IsFifo;
        }
        public long? DaysUntilExpiryForDemo
        {
            // Read from the current trading account's operator; null when no operator matches.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AccountOperatorForCurrentTradingAccount?.DaysUntilExpiryForDemo;
        }

        /// <summary>
        /// The raw ClientTypeId is cast straight to the enum. C# does not check the cast, so an id
        /// with no named ClientType member comes through as that bare number.
        /// </summary>
        public ClientType ClientType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (ClientType)CurrentClientAccount.ClientTypeId;
        }

        public int? LegalPartyUniqueReference
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => legalPartyUniqueRef;
        }

        /// <summary>
        /// The getter runs the operator lookup twice, once for the null test and once for the flag.
        /// Each run resolves the current trading account again.
        /// </summary>
        public bool Is2FAEnabledAO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AccountOperatorForCurrentTradingAccount != null ? AccountOperatorForCurrentTradingAccount.Is2FAEnabledAo : false;
        }
        public bool IsDMAClient
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => AccountOperatorForCurrentTradingAccount?.IsDMAClient == true;
        }
        /// <summary>
        /// Unlike the operator-based flags, this id comes from the current client account, not from
        /// the operator matched to the trading account. It throws whenever no client account
        /// matches.
        /// </summary>
        public int AccountOperatorId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int)CurrentClientAccount.AccountOperatorId; }
        }

        /// <summary>
        /// Write-only: the value is kept but no member shown here reads it.
        /// </summary>
        public bool IsMetaTraderClient
        {
            // Returns the value last set, or false before any set.
            get => this.isMetaTraderClient;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isMetaTraderClient = value; }
        }

        /// <summary>
        /// A new array is built on every non-empty read, so changing the result does not touch the
        /// stored list. Example: linked users A with trading account 5 and B with trading account
        /// 7, with 7 selected, give [A].
        /// </summary>
        public IList<IUserAccountInformation> LinkedClientAccounts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null or empty lists are returned as they are, so a null list stays null.
                // Otherwise accounts that hold the service's current account are left out, so a
                // user is never shown their own account as a linked one.
                return _linkedClientAccounts.IsNullOrEmpty()
                    ? _linkedClientAccounts
                    : _linkedClientAccounts.Where(_ =>
                        _.AllTradingAccounts.Any(i => i.TradingAccountId == _tradingAccountsService.SelectedTradingAccountId) is false)
                        .ToArray();
            }
        }

        /// <summary>
        /// With an empty contract list the predicate never runs, so null comes back even when no
        /// client account matches. With contracts present, a missing client account makes
        /// CurrentClientAccount throw on the first contract tested.
        /// </summary>
        public IContract Contract
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The contract of the current client account; null when no contract fits.
                return _contracts.FirstOrDefault(_ => _.ContractId == CurrentClientAccount.ContractId);
            }
        }

        public IRegulatory Regulatory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _regulatory;
        }

        /// <summary>
        /// Comes straight from the plugin and uses none of this object's account lists.
        /// </summary>
        public bool IsHedgeAllowed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _interestingItemsPlugin.IsHedgeAllowed;
        }

        public IList<IAccountHolder> AccountHolders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _accountHolders;
        }

        public IList<IRestrictions> Restrictions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _restrictions;
        }

        /// <summary>
        /// Null-object version: every member returns an empty, zero, false or null value and never
        /// touches account data.
        /// </summary>
        private class EmptyUserAccountInformation : IUserAccountInformation
        {
            /// <summary>
            /// Backs the one settable member. Empty is a single shared instance, so a value set
            /// through it is seen by every later reader of Empty.
            /// </summary>
            private bool _isMetaTraderClient;

            public int ClientAccountId
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return default(int); }
            }
            public int AccountOperatorId
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return default(int); }
            }

            public bool IsMetaTraderClient
            {
                get => this._isMetaTraderClient;
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { _isMetaTraderClient = value; }
            }
            public string LogonUserName
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return string.Empty; }
            }
            public string PersonalEmailAddress
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return string.Empty; }
            }
            public int CultureId
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return default(int); }
            }
            public string ClientAccountCurrency
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return string.Empty; }
            }
            public ClientType ClientType
            {
                // The empty user reports HomeTest rather than a neutral value, so code that
                // branches on ClientType should take this into account.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => ClientType.HomeTest;
            }
            /// <summary>
            /// Array.Empty hands back one cached zero-length array. Through IList, Add or Remove
            /// throws NotSupportedException because arrays have a fixed size.
            /// </summary>
            public IList<IAccountInformation> AllTradingAccounts
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return Array.Empty<IAccountInformation>(); }
            }
            public int ActiveAccountsCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return default(int); }
            }

            public bool HasMultipleEmailAddresses
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => false;
            }

            public bool IsNfaEnabledClient
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => false;
            }

            public IAccountHolder AccountHolderWithLegalPartyAvailable
            {
                // A new holder with empty fields is built on each read, so two reads never return
                // the same instance.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => new AccountHolder(default, string.Empty);
            }
            public bool? IsFifo
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => default(bool?);
            }
            public long? DaysUntilExpiryForDemo
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => default(long?);
            }

            public int? LegalPartyUniqueReference
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => default;
            }

            public bool Is2FAEnabledAO
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => false;
            }

            public bool IsDMAClient
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => false;
            }

            public bool IsCashEquityClient
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => false;
            }

            public IList<IAccountHolder> AccountHolders
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => Array.Empty<IAccountHolder>();
            }

            /// <summary>
            /// Never null here, whereas the outer class returns a null linked list as it is.
            /// </summary>
            public IList<IUserAccountInformation> LinkedClientAccounts
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => Array.Empty<IUserAccountInformation>();
            }
            public IList<IClientAccount> ClientAccounts
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => Array.Empty<IClientAccount>();
            }
            public IContract Contract
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => null;
            }
            /// <summary>
            /// Unlike Contract, which returns null here, this delegates to
            /// ObjectsFactory.Regulatory.
            /// </summary>
            public IRegulatory Regulatory
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => ObjectsFactory.Regulatory;
            }
            public IList<IRestrictions> Restrictions => Array.Empty<IRestrictions>();
            public AccountType AccountType => AccountType.Unknown;
            /// <summary>
            /// Null, the same result the outer class gives for an empty or null trading account
            /// list.
            /// </summary>
            public IAccountInformation CurrentTradingAccount => null;

            public bool IsHedgeAllowed
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => false;
            }
        }
    }
}
