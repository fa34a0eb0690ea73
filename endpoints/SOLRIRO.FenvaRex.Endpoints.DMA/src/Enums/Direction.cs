/*
 * Buy or sell, serialized as the string "1" or "2"; each number is that character's code.
 */
using System.Runtime.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Direction
    {
        [EnumMember(Value = "1")]
        Buy = 49,

        [EnumMember(Value = "2")]
        Sell = 50,
    }
}
