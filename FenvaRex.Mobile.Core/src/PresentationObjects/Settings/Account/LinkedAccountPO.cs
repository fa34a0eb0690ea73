/*
 * Holds one linked trading account for display, with a selection flag the view can toggle. The
 * constructor takes all values at once and stores them in readonly fields or a get-only property.
 * It also works out two text forms of the trading codes up front, so their getters only read
 * stored strings. IsSelected is the only state that changes after construction, and its setter
 * goes through the base class SetProperty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Domain.Models.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Account
{
    public partial class LinkedAccountPO : POBase, ILinkedAccountPO
    {
        #region Private Properties

        /// <summary>
        /// Marker the constructor looks for in the joined codes and adds in front of them when it
        /// is missing, giving the formatted text.
        /// </summary>
        private const string SectionsSeparator = " / ";

        private readonly int _tradingAccountId;
        /// <summary>
        /// Holds the same list reference the caller passed in, so TradingAccountCodes returns that
        /// list rather than a copy.
        /// </summary>
        private readonly List<string> _tradingAccountCodes;
        private readonly string _logonUserName;
        private readonly AccountType _tradingAccountType;
        private readonly TradingAccountStatus _tradingAccountStatus;
        private readonly string _tradingAccountName;
        private readonly string _accountGroupName;
        /// <summary>
        /// Both derived strings are computed once in the constructor. Adding codes to the list or
        /// removing them later does not update these strings.
        /// </summary>
        private readonly string _formattedTradingAccountCodes;
        private readonly string _concatenatedTradingAccountCodes;
        private readonly int _clientAccountId;

        private bool _isSelected;

        #endregion Private Properties

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinkedAccountPO(int tradingAccountId, List<string> tradingAccountCodes, string logonUserName, AccountType tradingAccountType, TradingAccountStatus tradingAccountStatus, string tradingAccountName, int clientAccountId, string accountGroupName)
        {
            _tradingAccountId = tradingAccountId;
            _tradingAccountCodes = tradingAccountCodes;
            _logonUserName = logonUserName;
            _tradingAccountType = tradingAccountType;
            _tradingAccountStatus = tradingAccountStatus;
            _tradingAccountName = tradingAccountName;

            // The codes are joined by a space, so codes A and B become "A B". An empty list gives
            // an empty string. A null list throws.
            var tradingCodes = string.Join(" ", tradingAccountCodes);
            // When the joined text does not already contain " / ", the separator is prefixed. For
            // example, "A B" becomes " / A B".
            _formattedTradingAccountCodes = tradingCodes.Contains(SectionsSeparator) ? tradingCodes : $"{SectionsSeparator}{tradingCodes}";
            // No separator here, so codes A and B become "AB", unlike the spaced form above. An
            // empty list gives an empty string.
            _concatenatedTradingAccountCodes = string.Join(string.Empty, tradingAccountCodes);

            _clientAccountId = clientAccountId;

            AccountGroupName = accountGroupName;
        }

        #endregion Constructors

        #region Public Properties

        public int TradingAccountId { [MethodImpl(MethodImplOptions.NoInlining)] get => _tradingAccountId; }

        public List<string> TradingAccountCodes { [MethodImpl(MethodImplOptions.NoInlining)] get => _tradingAccountCodes; }

        public string LogonUserName { [MethodImpl(MethodImplOptions.NoInlining)] get => _logonUserName; }

        public AccountType TradingAccountType { [MethodImpl(MethodImplOptions.NoInlining)] get => _tradingAccountType; }

        public TradingAccountStatus TradingAccountStatus { [MethodImpl(MethodImplOptions.NoInlining)] get => _tradingAccountStatus; }

        public string TradingAccountName { [MethodImpl(MethodImplOptions.NoInlining)] get => _tradingAccountName; }

        public string AccountGroupName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The setter goes through the base class SetProperty helper instead of writing the field
        /// directly, so the base class handles the change.
        /// </summary>
        public bool IsSelected { [MethodImpl(MethodImplOptions.NoInlining)] get => _isSelected; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _isSelected, value); }

        /// <summary>
        /// Always contains " / ", because the constructor either keeps joined text that already has
        /// it or puts it in front. With no codes the value is just " / ".
        /// </summary>
        public string FormattedTradingAccountCodes { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedTradingAccountCodes; }

        public string ConcatenatedTradingAccountCodes { [MethodImpl(MethodImplOptions.NoInlining)] get => _concatenatedTradingAccountCodes; }

        public int ClientAccountId { [MethodImpl(MethodImplOptions.NoInlining)] get => _clientAccountId; }

        #endregion Public Properties
    }
}
