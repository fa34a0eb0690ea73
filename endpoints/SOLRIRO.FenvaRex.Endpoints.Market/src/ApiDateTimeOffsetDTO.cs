/*
 * Carries a time as a DateTime plus a separate whole-minute offset; nothing here combines the two.
 */
using System;
using System.Runtime.Serialization;


namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiDateTimeOffsetDTO
    {
        [DataMember]
        public DateTime UtcDateTime { get; set; }
        [DataMember]
        public int OffsetMinutes { get; set; }
    }
}
