/*
 * Describes one top holder's screen name, avatar, optional quantity and direction; Direction is
 * written as its enum name rather than a number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Refit;
using System.Runtime.Serialization;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO
{
    [DataContract]
    public class ApiTopHolderDTO
    {
        /// <summary>
        /// With DataContract on the class, Json.NET serializes only DataMember properties, so this,
        /// Avatar and Quantity are skipped.
        /// </summary>
        public string ScreenName { get; set; }

        public string Avatar { get; set; }

        public int? Quantity { get; set; }

        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public Direction Direction { get; set; }

        public ApiTopHolderDTO()
        {
        }
    }
}
