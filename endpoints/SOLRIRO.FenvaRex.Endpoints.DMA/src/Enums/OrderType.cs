/*
 * Order kind sent in DMAOrder and echoed in ExecutionReport, serialized as "1" to "3"; the numbers
 * are those characters' codes.
 */
using System.Runtime.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderType
    {
        [EnumMember(Value = "1")]
        Market = 49,

        [EnumMember(Value = "2")]
        Limit = 50,

        [EnumMember(Value = "3")]
        StopLimit = 51,
    }
}
