/*
 * Carries an alert's state as event data: its market, account, prices, dates, criterion,
 * direction, expiry, notification settings and origin, plus an optional property name for the
 * change. Callers fill the settable properties and can take a shallow copy with Clone.
 */
using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;

namespace FenvaRex.Domain.ChangesNotifications
{
    public class AlertStateChange : EventArgs, ICloneable<AlertStateChange>, ISnapshot, IOriginAware
    {
        public int AlertId { set; get; }
        public int MarketId { set; get; }
        public string MarketName { set; get; }
        public int ClientAccountId { set; get; }
        public decimal TriggeredPrice { set; get; }
        public System.DateTime? TriggeredDate { set; get; }
        public AlertState AlertState { set; get; }
        public DateTime CreateDate { set; get; }
        public AlertCriterion Criterion { set; get; }
        public Direction Direction { set; get; }
        public decimal FillRate { set; get; }
        public string EmailAddress { set; get; }
        public AlertExpiry Expiry { set; get; }
        public System.DateTime? ExpiryDate { set; get; }
        public string Comment { set; get; }
        public AlertNotificationMethod NotificationMethod { set; get; }
        public Origin Origin { set; get; }

        /// <summary>
        /// Has no setter or initializer, so it reads false for every instance.
        /// </summary>
        public bool ShouldKeepSnapshotAlive { get; }
    
        /// <summary>
        /// MemberwiseClone copies each field value, so the copy starts with the same values,
        /// PropertyName included; assigning a property on either object afterwards leaves the other
        /// unchanged.
        /// </summary>
        public AlertStateChange Clone() => (AlertStateChange)MemberwiseClone();
    

        /// <summary>
        /// The alert property the change is about; null means all of them.
        /// </summary>
        public string PropertyName { get; set; }
    }
}
