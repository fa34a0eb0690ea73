/*
 * A culture entry has the country shape and adds nothing to it.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO
{
    [DataContract]
    public class CultureDTO : CountryDTO { }
}
