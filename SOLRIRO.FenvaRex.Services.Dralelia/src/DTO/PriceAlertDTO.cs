/*
 * Extends AlertDTO with price-alert data in two groups. The first is four [DataMember] properties
 * that have only setters and store into private fields. The second is auto-properties for market,
 * timing, status and key details, where every member that isn't a string has a nullable type, so
 * null marks an unset value.
 */
using System;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.DTO
{
    public class PriceAlertDTO : AlertDTO
    {
        private string _marketName;

        private decimal _triggeredPrice;

        private DateTime? _triggeredDate;

        private AlertState _alertState;

        /// <summary>
        /// Set-only, so a value assigned here lands in _marketName and can't be read back through
        /// this class; the next three properties work the same way.
        /// </summary>
        [DataMember]
        public string MarketName
        {
            set { _marketName = value; }
        }

        [DataMember]
        public decimal TriggeredPrice
        {
            set { _triggeredPrice = value; }
        }

        [DataMember]
        public DateTime? TriggeredDate
        {
            set { _triggeredDate = value; }
        }

        [DataMember]
        public AlertState AlertState
        {
            set { _alertState = value; }
        }

        /// <summary>
        /// A string here, unlike the int MarketId in the order, position and price DTOs, so
        /// matching it against them needs a conversion.
        /// </summary>
        public string MarketId { get; set; }
        public double? MarketRate { get; set; }
        public DateTimeOffset? MarketUpdated { get; set; }
        public string EmailAccount { get; set; }
        public DateTimeOffset? DateTimeCreateUTC { get; set; }
        public int? Duration { get; set; }
        public bool? Trigger { get; set; }
        public DateTimeOffset? DateTimeTriggeredUTC { get; set; }
        public CIPriceDirection? PriceDirection { get; set; }
        public int? StrategyId { get; set; }
        public long? AuthorizationNumber { get; set; }
        public string AppKey { get; set; }
        public UpdateStatus? UpdateStatus { get; set; }
        public CIPriceAlertStatus? Status { get; set; }
    }
}
