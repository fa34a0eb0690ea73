/*
 * Contact category values, numbered from 1, marked for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Core.DTO.Response
{
    [DataContract]
    public enum ContactCategory
    {
        [DataMember] Email = 1,
        [DataMember] Phone = 2
    }
}
