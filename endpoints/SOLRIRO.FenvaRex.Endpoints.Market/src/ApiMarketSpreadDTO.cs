/*
 * Keeps spread units on the wire as an integer and exposes them to code through a DistanceUnits
 * property.
 */
using System;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiMarketSpreadDTO
    {
        /// <summary>
        /// Serialized as SpreadUnits; the like-named property is not a data member, so this field
        /// holds the stored value.
        /// </summary>
        [DataMember(Name = "SpreadUnits")]
        int _spreadUnits;
        [DataMember]
        public DateTime? SpreadTimeUtc { get; set; }
        [DataMember]
        public decimal Spread { get; set; }
        public DistanceUnits SpreadUnits
        {
            get { return (DistanceUnits)_spreadUnits; }
            set { _spreadUnits = (int)value; }
        }
    }
}
