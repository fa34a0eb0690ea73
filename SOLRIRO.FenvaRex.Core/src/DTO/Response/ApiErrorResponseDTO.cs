using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Core.DTO.Response
{
    /// <summary>
    /// Body of a failed API call.
    /// </summary>
    [DataContract]
    public class ApiErrorResponseDTO
    {
        [DataMember]
        public int HttpStatus { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public int ErrorCode { get; set; }
    }
}
