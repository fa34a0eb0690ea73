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
