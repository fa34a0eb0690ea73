/*
 * Defines the shared Id and Name base for lookup entries, and an employment-type entry that adds
 * nothing to it.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO
{
    [DataContract]
    public class EmploymentTypeDTO : EntryBaseDTO { }

    [DataContract]
    public class EntryBaseDTO
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
