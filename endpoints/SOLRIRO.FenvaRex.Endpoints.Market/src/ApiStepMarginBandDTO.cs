/*
 * Serialized band pairing a decimal lower bound with a decimal margin factor; both default to
 * zero.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiStepMarginBandDTO
    {
        [DataMember]
        public decimal LowerBound { get; set; }
        [DataMember]
        public decimal MarginFactor { get; set; }
    }
}
