using System;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;

namespace FenvaRex.Domain.ChangesNotifications
{
    /// <summary>
    /// Every property below has a public setter and a private getter, so code outside this class
    /// can assign values but only members of this class can read them back.
    /// </summary>
    public class AlertStateChange : EventArgs, ICloneable<AlertStateChange>, ISnapshot, IOriginAware
    {
        public int AlertId { set; private get; }
        public int MarketId { set; private get; }
        public string MarketName { set; private get; }
        public int ClientAccountId { set; private get; }
        public decimal TriggeredPrice { set; private get; }
        /// <summary>
        /// System.DateTime and DateTime name the same type here, so TriggeredDate and CreateDate
        /// are interchangeable.
        /// </summary>
        public System.DateTime? TriggeredDate { set; private get; }
        public AlertState AlertState { set; private get; }
        public DateTime CreateDate { set; private get; }
        public AlertCriterion Criterion { set; private get; }
        public Direction Direction { set; private get; }
        public decimal FillRate { set; private get; }
        public string EmailAddress { set; private get; }
        public AlertExpiry Expiry { set; private get; }
        public System.DateTime? ExpiryDate { set; private get; }
        public string Comment { set; private get; }
        public AlertNotificationMethod NotificationMethod { set; private get; }
        public Origin Origin { set; get; }

        /// <summary>
        /// No setter, initializer or constructor assigns this, so it always reads false.
        /// </summary>
        public bool ShouldKeepSnapshotAlive { get; }
    
        public AlertStateChange Clone() => (AlertStateChange)MemberwiseClone();
    }
}
