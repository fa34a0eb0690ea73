/*
 * Two-factor request bodies: one picks a contact by id to receive a code, the other submits that
 * code with its token.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Core.DTO.Request
{
    [DataContract]
    public class ApiTwoFactorCodeRequestDTO
    {
        [DataMember]
        public int ContactId { get; set; }
    }

    [DataContract]
    public class ApiVerifyTwoFactorCodeRequestDTO
    {
        [DataMember]
        public string TwoFaToken { get; set; }

        [DataMember]
        public string Code { get; set; }
    }
}
