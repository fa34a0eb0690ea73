using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Messages.DTO
{
    /// <summary>
    /// A culture entry; Code is the culture name such as en-GB.
    /// </summary>
    [DataContract]
    public class ApiCultureLookupDTO : ApiLookupDTO
    {
        [DataMember]
        public string Code { get; set; }
    }
}
