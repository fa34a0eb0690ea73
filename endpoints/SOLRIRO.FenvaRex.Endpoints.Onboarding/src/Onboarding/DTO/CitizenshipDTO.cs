/*
 * Holds two lookup shapes: a citizenship entry that reuses the shared Id and Name pair, and a
 * country that has a code, description and id.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO
{
    [DataContract]
    public class CitizenshipDTO : EntryBaseDTO { }

    [DataContract]
    public class CountryDTO
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int Id { get; set; }
    }
}
