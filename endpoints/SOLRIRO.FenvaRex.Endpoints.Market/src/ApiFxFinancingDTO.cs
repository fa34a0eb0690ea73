/*
 * Serializable snapshot of paired long and short financing figures and a quantity, held as
 * nullable decimals and stamped with a capture time. The integer currency id and day count are not
 * nullable, so they read zero when the payload omits them.
 */
using System;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiFxFinancingDTO
    {
        [DataMember]
        public DateTime CaptureDateTime { get; set; }
        [DataMember]
        public decimal? LongPoints { get; set; }
        [DataMember]
        public decimal? ShortPoints { get; set; }
        [DataMember]
        public decimal? LongCharge { get; set; }
        [DataMember]
        public decimal? ShortCharge { get; set; }
        [DataMember]
        public decimal? Quantity { get; set; }
        [DataMember]
        public int ChargeCurrencyId { get; set; }
        [DataMember]
        public int DaysToRoll { get; set; }

    }
}
