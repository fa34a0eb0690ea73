/*
 * A title lookup entry with Id and Name, fetched per culture id.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO
{
    [DataContract]
    public class TitleDTO : EntryBaseDTO { }
}
