using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Base;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IPriceAlert : INotifyPropertyChanged
    {
        event PropertyChangedEventHandler PropertyChanged;
        int AlertId { get; }
        IMarket Market { get; }
        Direction Direction { get; }
        AlertCriterion Criterion { get; }
        IFormattedDecimal FillRate { get; }
        AlertExpiry Expiry { get; }
        DateTime? ExpiryDate { get; }
        string EmailAddress { get; }
        IFormattedDecimal CurrentPrice { get; }
        IFormattedDecimal MarketBuyPrice { get; }
        IFormattedDecimal MarketSellPrice { get; }
        ValueMoved PriceMoved { get; }
        Origin Origin { get; }
        IFormattedDecimal Distance { get; }
        ValueMoved DistanceMoved { get; }
        AlertNotificationMethod? NotificationMethod { get; }
        void UpdateState(AlertStateChange change);
    }
}
