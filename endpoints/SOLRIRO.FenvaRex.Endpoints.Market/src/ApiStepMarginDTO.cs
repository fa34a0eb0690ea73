/*
 * Serializable step margin settings made up of three boolean flags and a list of bands. An omitted
 * list deserializes to null, not empty, so callers must check it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiStepMarginDTO
    {
        [DataMember]
        public bool EligibleForStepMargin { get; set; }
        [DataMember]
        public bool StepMarginConfigured { get; set; }
        [DataMember]
        public bool InheritedFromParentAccountOperator { get; set; }
        [DataMember]
        public List<ApiStepMarginBandDTO> Bands { get; set; }
    }
}
