/*
 * Carries one snapshot of a client account's margin figures as event data. Eleven amounts arrive
 * together through the constructor, and the origin is set separately afterwards through its
 * property. Every value can later be replaced through a public setter, and none is checked against
 * or derived from another, so the object holds whatever the producer passes in. Unlike the order
 * and heartbeat changes in this document, it offers no clone and no snapshot-lifetime flag.
 */
namespace FenvaRex.Domain.ChangesNotifications
{
    using System;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Interfaces.ChangesNotifications;
    using FenvaRex.Domain.Models;
    using FenvaRex.Domain.Models.Interfaces.Base;

    /// <summary>
    /// Implements IMarginBase and IOriginAware through the public properties below; nothing here
    /// reacts when a value changes.
    /// </summary>
    public class ClientAccountMarginChange : EventArgs, IMarginBase, IOriginAware
    {
        private decimal _marginIndicator;
        private Money _netEquity;

        private Money _cash;
        private Money _marginValue;

        /// <summary>
        /// Not a constructor argument, so it holds its type's default value until the Origin setter
        /// is called, and code that reads Origin must allow for that.
        /// </summary>
        private Origin _origin;
        private Money _openTradeEquity;
        private Money _tradeableFunds;
        private Money _cryptoValue;
        private Money _cryptoPnl;
        private decimal _pendingFunds;
        private Money _tradingResource;
        private Money _totalMarginRequirement;

        /// <summary>
        /// The parameters come in a different order from the field declarations: openTradeEquity
        /// and tradeableFunds come before marginValue and cash. Positional callers must follow this
        /// parameter list, not the field order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientAccountMarginChange(
            decimal marginIndicator,
            Money netEquity,
            Money openTradeEquity,
            Money tradeableFunds,
            Money marginValue,
            Money cash,
            Money cryptoValue,
            Money cryptoPnl,
            decimal pendingFunds,
            Money tradingResource,
            Money totalMarginRequirement
        )
        {
            _marginIndicator = marginIndicator;
            _netEquity = netEquity;
            _openTradeEquity = openTradeEquity;
            _tradeableFunds = tradeableFunds;
            _marginValue = marginValue;
            _cash = cash;
            _cryptoValue = cryptoValue;
            _cryptoPnl = cryptoPnl;
            _pendingFunds = pendingFunds;
            _tradingResource = tradingResource;
            _totalMarginRequirement = totalMarginRequirement;
        }

        /// <summary>
        /// A plain decimal, unlike the Money-typed amounts, and the same holds for PendingFunds.
        /// </summary>
        public decimal MarginIndicator
        {
            get => this._marginIndicator;
            // NoInlining keeps each setter a real call that the JIT does not fold into its caller;
            // the same attribute sits on every setter in these files.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._marginIndicator = value;
        }

        public Money NetEquity
        {
            get => this._netEquity;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._netEquity = value;
        }

        public Money OpenTradeEquity
        {
            get => this._openTradeEquity;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._openTradeEquity = value;
        }

        public Money TradeableFunds
        {
            get => this._tradeableFunds;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._tradeableFunds = value;
        }

        public Money MarginValue
        {
            get => this._marginValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._marginValue = value;
        }

        public Origin Origin
        {
            get => this._origin;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._origin = value;
        }

        public Money Cash
        {
            get => this._cash;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._cash = value;
        }

        public Money CryptoValue
        {
            get => this._cryptoValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._cryptoValue = value;
        }

        public Money CryptoPnl
        {
            get => this._cryptoPnl;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._cryptoPnl = value;
        }

        public decimal PendingFunds
        {
            get => this._pendingFunds;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._pendingFunds = value;
        }

        public Money TradingResource
        {
            get => this._tradingResource;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._tradingResource = value;
        }

        public Money TotalMarginRequirement
        {
            get => this._totalMarginRequirement;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._totalMarginRequirement = value;
        }
    }
}
