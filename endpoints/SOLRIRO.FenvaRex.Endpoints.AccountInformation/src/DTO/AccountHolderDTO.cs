/*
 * Carries an account holder's party id and name as data contract members for serialization.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO
{
    [DataContract]
    public class AccountHolderDTO
    {
        [DataMember]
        public int PartyId { get; set; }
        [DataMember]
        public string Name { get; set; }

        public AccountHolderDTO()
        {
        }
    }
}
