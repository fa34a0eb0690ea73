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
        /// <summary>
        /// The alert's level read as the lower bound of a falling alert: set, it makes the alert fire
        /// at or below it.
        /// </summary>
        IFormattedDecimal MinimumAlertValue { get; set; }
        /// <summary>
        /// The alert's level read as the upper bound of a rising alert: set, it makes the alert fire
        /// at or above it.
        /// </summary>
        IFormattedDecimal MaximumAlertValue { get; set; }
        AlertExpiry Expiry { get; set; }
        DateTime? ExpiryDate { get; set; }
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
