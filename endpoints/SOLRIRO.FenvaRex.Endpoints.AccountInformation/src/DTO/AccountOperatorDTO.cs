/*
 * Holds per-operator flags and a demo expiry count; the empty constructor leaves every flag false
 * and the count zero until a serializer fills them.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO
{
    public class AccountOperatorDTO
    {
        [DataMember]
        public int AccountOperatorId { get; set; }
        [DataMember]
        public bool Is2FaEnabledAo { get; set; }
        [DataMember]
        public bool IsNfaEnabledClient { get; set; }
        [DataMember]
        public bool IsFifo { get; set; }
        [DataMember]
        public long DaysUntilExpiryForDemo { get; set; }
        [DataMember]
        public bool IsDmaClient { get; set; }

        public AccountOperatorDTO()
        {
        }
    }
}
