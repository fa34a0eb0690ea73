using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;
using System;
using FenvaRex.Domain.Interfaces;

namespace FenvaRex.Domain.ChangesNotifications
{
    /// <summary>
    /// Represents a change in the price alert.
    /// </summary>
    public class PriceAlertChange : DistanceChange, ICloneable<PriceAlertChange>
    {
        /// <summary>
        /// Backing field for PriceReached; defaults to false, so a new change reports the price as
        /// not reached until it is set.
        /// </summary>
        private bool _priceReached;

        /// <summary>
        /// No state is set here beyond the defaults of DistanceChange.
        /// </summary>
        public PriceAlertChange()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether the price has been reached.
        /// </summary>
        /// <value>True if the price is reached, false otherwise.</value>
        public bool PriceReached
        {
            get { return _priceReached; }
            set { _priceReached = value; }
        }
    
        public PriceAlertChange Clone() => (PriceAlertChange)MemberwiseClone();
    

        public Direction Direction { get; set; }

        public AlertCriterion Criterion { get; set; }

        public IFormattedDecimal FillRate { get; set; }

        public AlertNotificationMethod? NotificationMethod { get; set; }

        public DateTime Time { get; set; }
    }
}
