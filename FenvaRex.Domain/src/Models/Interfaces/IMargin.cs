/*
 * Describes an account margin that is both a subscription fed by ClientAccountMarginChange values
 * and a source of property-change notifications. It exposes the account's money figures, the
 * latest raw change, and whether the figures are initialized yet. The equivalence comparison lets
 * subscription handling decide when two margins count as the same.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IMargin : ISubscription<IMargin, ClientAccountMarginChange>, ISubscriptionEquivalentComparer<IMargin>, INotifyPropertyChanged
    {
        event PropertyChangedEventHandler? PropertyChanged;
        bool IsInitialized { get; }
        Money Cash { get; }
        decimal MarginIndicator { get; }
        Money NetEquity { get; }
        Money TradeableFunds { get; }
        decimal PendingFunds { get; }
        Money TradingResource { get; }
        Money TotalMarginRequirement { get; }
        Money MarginValue { get; }
        Money OpenTradeEquity { get; }
        Money CryptoValue { get; }
        Money CryptoPnl { get; }
        Money Consideration { get; }
        ClientAccountMarginChange LastValue { get; }
    }
}
