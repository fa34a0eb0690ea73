/*
 * Holds one application source from the application-sources lookup: its code, description, demo
 * and MetaTrader flags, the products it offers, and an optional counterparty id that stays null
 * when absent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO
{
    [DataContract]
    public class ApplicationSourceDTO
    {
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public bool IsDemo { get; set; }
        [DataMember]
        public bool IsMetaTrader { get; set; }
        [DataMember]
        public int SourceCode { get; set; }
        [DataMember]
        public IList<ProductDTO> Products { get; set; }
        [DataMember]
        public int? LegalContractCounterPartyId { get; set; }
    }
}
