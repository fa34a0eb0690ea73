/*
 * Serializable market tag whose Type is read-only and set only through the serialized integer
 * field.
 */
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO
{
    [DataContract]
    public class ApiMarketTagDTO
    {
        [DataMember(Name = "Type")]
        int _type;

        [DataMember]
        public int MarketTagId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int? Weighting { get; set; }
        /// <summary>
        /// This has no setter, so a tag built in code rather than deserialized reports (TagType)0
        /// here.
        /// </summary>
        public TagType Type
        {
            get { return (TagType)_type; }
        }
    }
}
