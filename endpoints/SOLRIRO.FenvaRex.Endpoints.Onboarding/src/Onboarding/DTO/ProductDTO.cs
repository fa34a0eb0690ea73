/*
 * A product entry, which is only the shared Id and Name pair, and a time-zone entry with an id, a
 * description and a UTC offset kept as text.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO
{
    [DataContract]
    public class ProductDTO : EntryBaseDTO { }

    [DataContract]
    public class TimeZoneDTO
    {
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string UtcOffset { get; set; }
    }
}
