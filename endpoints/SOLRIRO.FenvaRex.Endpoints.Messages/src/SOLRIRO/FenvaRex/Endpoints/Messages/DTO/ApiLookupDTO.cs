/*
 * The base lookup entry, listed in ApiLookupResponseDTO.Lookups and
 * ClientStartupResponseDTO.Currencies and extended by ApiCultureLookupDTO with a culture code;
 * every property is a data member.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Messages.DTO
{
    /// <summary>
    /// One lookup entry; market-specific entries apply to single markets only.
    /// </summary>
    [DataContract]
    public class ApiLookupDTO
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int DisplayOrder { get; set; }
        /// <summary>
        /// Nullable, unlike Id and DisplayOrder, so an entry can come without it.
        /// </summary>
        [DataMember]
        public int? TranslationTextId { get; set; }
        [DataMember]
        public string TranslationText { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public bool IsAllowed { get; set; }
        [DataMember]
        public bool IsMarketSpecific { get; set; }
    }
}
