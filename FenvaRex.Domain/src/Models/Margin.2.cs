/*
 * Holds one client account's margin figures as observable properties, kept current by a
 * subscription base that delivers ClientAccountMarginChange values. Every property setter goes
 * through SetField, so PropertyChanged fires only when a figure really differs. When the base
 * assigns LastValue, the override copies the change into the properties one at a time, each
 * raising its own notification. The constructor seeds all figures through the same setters, and
 * Entity hands the base this same object as the IMargin it publishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models;

internal class Margin : Subscription<IMargin, ClientAccountMarginChange>, IMargin, ISubscriptionEquivalentComparer<IMargin>, INotifyPropertyChanged
{
    private decimal _marginIndicator;
    private Money _cash;
    private Money _netEquity;
    private Money _tradeableFunds;
    private Money _marginValue;
    private Money _openTradeEquity;
    private decimal _pendingFunds;
    private Money _tradingResource;
    private Money _totalMarginRequirement;
    private Money _cryptoValue;
    private Money _cryptoPnl;
    private Money _consideration;
    private bool _isInitialized;

    public Margin(IClientAccountMarginSubscriptionManager clientAccountMarginSubscriptionManager,
        Money cash,
        decimal marginIndicator,
        Money netEquity,
        Money openTradeEquity,
        Money tradableFunds,
        decimal pendingFunds,
        Money tradingResource,
        Money totalMarginRequirement,
        Money marginValue,
        Money cryptoValue,
        Money cryptoPnl,
        Money consideration,
        ITaskFactory taskFactory,
        TimeSpan subscriptionDelay,
        bool isInitialized = true)
        : base(clientAccountMarginSubscriptionManager, taskFactory, subscriptionDelay)
    {
        // Seeding uses the setters rather than the fields, so the same equality check applies here
        // as on later updates; a figure equal to its field's default, such as a pendingFunds of 0,
        // raises nothing.
        Cash = cash;
        MarginIndicator = marginIndicator;
        NetEquity = netEquity;
        OpenTradeEquity = openTradeEquity;
        TradeableFunds = tradableFunds;
        PendingFunds = pendingFunds;
        TradingResource = tradingResource;
        TotalMarginRequirement = totalMarginRequirement;
        MarginValue = marginValue;
        // IsInitialized defaults to true unless the caller passes false; no streamed change resets
        // it.
        IsInitialized = isInitialized;
        CryptoValue = cryptoValue;
        CryptoPnl = cryptoPnl;
        Consideration = consideration;
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public bool IsInitialized
    {
        get => _isInitialized;
        set => SetField(ref _isInitialized, value);
    }

    public Money Cash
    {
        get => _cash;
        set => SetField(ref _cash, value);
    }

    public decimal MarginIndicator
    {
        get => _marginIndicator;
        set => SetField(ref _marginIndicator, value);
    }

    public Money NetEquity
    {
        get => _netEquity;
        set => SetField(ref _netEquity, value);
    }

    public Money TradeableFunds
    {
        get => _tradeableFunds;
        set => SetField(ref _tradeableFunds, value);
    }

    public decimal PendingFunds
    {
        get => _pendingFunds;
        set => SetField(ref _pendingFunds, value);
    }

    public Money TradingResource
    {
        get => _tradingResource;
        set => SetField(ref _tradingResource, value);
    }

    public Money TotalMarginRequirement
    {
        get => _totalMarginRequirement;
        set => SetField(ref _totalMarginRequirement, value);
    }

    public Money MarginValue
    {
        get => _marginValue;
        set => SetField(ref _marginValue, value);
    }

    public Money OpenTradeEquity
    {
        get => _openTradeEquity;
        set => SetField(ref _openTradeEquity, value);
    }

    public Money CryptoValue
    {
        get => _cryptoValue;
        set => SetField(ref _cryptoValue, value);
    }

    public Money CryptoPnl
    {
        get => _cryptoPnl;
        set => SetField(ref _cryptoPnl, value);
    }

    public Money Consideration
    {
        get => _consideration;
        set => SetField(ref _consideration, value);
    }

    /// <summary>
    /// Every figure the streamed change carries is copied here; Consideration, which the change
    /// does not carry, keeps whatever was last assigned to it.
    /// </summary>
    public override ClientAccountMarginChange LastValue
    {
        get => base.LastValue;
        protected set
        {
            // Stored before the figures are copied, so handlers reacting to those changes
            // already see the new LastValue.
            base.LastValue = value;
            Cash = value.Cash;
            MarginIndicator = value.MarginIndicator;
            NetEquity = value.NetEquity;
            TradeableFunds = value.TradeableFunds;
            PendingFunds = value.PendingFunds;
            TradingResource = value.TradingResource;
            TotalMarginRequirement = value.TotalMarginRequirement;
            OpenTradeEquity = value.OpenTradeEquity;
            MarginValue = value.MarginValue;
            CryptoValue = value.CryptoValue;
            CryptoPnl = value.CryptoPnl;
            // Raised as "LastValue" on every assignment, even when no copied figure changed.
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Returning this means the base works with the live object, whose properties keep changing as
    /// updates arrive.
    /// </summary>
    protected override IMargin Entity => this;

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        // The null-conditional call skips building the event arguments when no handler is
        // attached.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// CallerMemberName fills in the calling property's name, e.g. "Cash" when called from the Cash
    /// setter.
    /// </summary>
    private void SetField<T>(ref T field, T value, [CallerMemberName] string?
        propertyName = null)
    {
        // Equality uses the type's default comparer, which for decimal ignores scale: setting
        // MarginIndicator from 1.0m to 1.00m counts as equal, so the field keeps 1.0m and no event
        // is raised.
        if (EqualityComparer<T>.Default.Equals(field, value)) return;
        field = value;
        OnPropertyChanged(propertyName);
    }

    bool ISubscriptionEquivalentComparer<IMargin>.IsSubscriptionEquivalent(IMargin entity)
    {
        // Any non-null margin counts as equivalent; no figure is compared.
        return entity != null;
    }
}
