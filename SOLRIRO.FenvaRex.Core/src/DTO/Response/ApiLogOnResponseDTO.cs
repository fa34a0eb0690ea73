/*
 * Response bodies of the authentication calls: the log-on result, one two-factor contact option,
 * and the password-change and log-off outcomes. VerifyTwoFactorCodeAsync returns the same log-on
 * type as LogInAsync, so a two-factor flow also ends in this shape.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Core.DTO.Response
{
    [DataContract]
    public class ApiLogOnResponseDTO
    {
        [DataMember]
        public string Session { get; set; }

        [DataMember]
        public bool TwoFactorAuthenticationRequired { get; set; }

        /// <summary>
        /// Passed, with a chosen contact, first to request a two-factor code and then to verify it.
        /// </summary>
        [DataMember]
        public string TwoFactorAuthenticationToken { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public int ClientAccountId { get; set; }

        [DataMember]
        public bool WeakPassword { get; set; }

        [DataMember]
        public bool HasAccountOperatorFullPermission { get; set; }

        /// <summary>
        /// Where a two-factor code can be sent, when TwoFactorAuthenticationRequired.
        /// </summary>
        [DataMember]
        public List<ApiAdditional2FaMethodDTO> Additional2FAMethods { get; set; }
    }

    [DataContract]
    public class ApiAdditional2FaMethodDTO
    {
        /// <summary>
        /// Id to put in ApiTwoFactorCodeRequestDTO.ContactId when asking for a code.
        /// </summary>
        [DataMember]
        public int ContactId { get; set; }

        [DataMember]
        public ContactCategory ContactCategoryId { get; set; }

        [DataMember]
        public string Value { get; set; }
    }

    [DataContract]
    public class ApiChangePasswordResponseDTO
    {
        [DataMember]
        public bool IsPasswordChanged { get; set; }
    }

    [DataContract]
    public class ApiLogOffResponseDTO
    {
        [DataMember]
        public bool LoggedOut { get; set; }
    }
}
