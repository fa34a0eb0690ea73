using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Messages.DTO
{
    /// <summary>
    /// An anti-money-laundering message due to the client: its text, name, pages and place in the order shown.
    /// </summary>
    [DataContract]
    public class ApiAmlMessageDTO
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Text { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Link { get; set; }
        [DataMember]
        public int Order { get; set; }
        [DataMember]
        public string MobileLink { get; set; }
    }
}
