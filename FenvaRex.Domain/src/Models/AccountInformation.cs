/*
 * Holds one trading account's ids, code, status, type and name, all fixed at construction, plus
 * two settable values (the MetaTrader flag and the account operator id) that can be filled in
 * afterwards. A shared Empty instance stands in where there is no account. Its fixed properties
 * return their type defaults: zero, null or the enum's zero value. Its settable pair is stored in
 * that single instance.
 */
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    internal class AccountInformation : IAccountInformation
    {
        private readonly string _tradingAccountName;
        private readonly int _clientAccountId;
        private readonly int _tradingAccountId;
        private readonly string _tradingAccountCode;
        private readonly TradingAccountStatus _tradingAccountStatus;
        private readonly AccountType _tradingAccountType;
        /// <summary>
        /// These are not readonly and the constructor does not set them, so they stay false and
        /// zero until the setters below are called.
        /// </summary>
        private bool _isMetaTraderUser;
        private int _accountOperatorId;
        /// <summary>
        /// One instance is shared by every caller, so a value set through its IsMetaTraderUser or
        /// AccountOperatorId setter is seen by every user of Empty.
        /// </summary>
        public static readonly IAccountInformation Empty = new EmptyAccountInformation();

        public AccountInformation(
            int clientAccountId,
            int tradingAccountId,
            string tradingAccountCode,
            TradingAccountStatus tradingAccountStatus,
            AccountType tradingAccountType,
            string tradingAccountName)
        {
            _clientAccountId = clientAccountId;
            _tradingAccountId = tradingAccountId;
            _tradingAccountCode = tradingAccountCode;
            _tradingAccountStatus = tradingAccountStatus;
            _tradingAccountType = tradingAccountType;
            _tradingAccountName = tradingAccountName;
        }

        public string TradingAccountName => _tradingAccountName;

        public int ClientAccountId => _clientAccountId;

        public int TradingAccountId => _tradingAccountId;

        public string TradingAccountCode => _tradingAccountCode;

        public TradingAccountStatus TradingAccountStatus => _tradingAccountStatus;

        public AccountType TradingAccountType => _tradingAccountType;

        public bool IsMetaTraderUser
        {
            get => _isMetaTraderUser;
            set => _isMetaTraderUser = value;
        }

        public int AccountOperatorId
        {
            get => _accountOperatorId;
            set => _accountOperatorId = value;
        }

        /// <summary>
        /// Get-only auto-properties with no constructor, so each one always returns its type's
        /// default value.
        /// </summary>
        private class EmptyAccountInformation : IAccountInformation
        {
            private bool _isMetaTraderUser;
            private int _accountOperatorId;

            public int ClientAccountId { get; }

            public int TradingAccountId { get; }

            public string TradingAccountCode { get; }

            public TradingAccountStatus TradingAccountStatus { get; }

            public AccountType TradingAccountType { get; }

            public string TradingAccountName { get; }

            public bool IsMetaTraderUser
            {
                get => _isMetaTraderUser;
                set => _isMetaTraderUser = value;
            }

            public int AccountOperatorId
            {
                get => _accountOperatorId;
                set => _accountOperatorId = value;
            }
        }
    }
}
