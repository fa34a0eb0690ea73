/*
 * Order lifetime rule for DMAOrder and ExecutionReport, written as a one-digit string; the digits
 * skip 2, 5, 7 and 8, and each number is its digit's character code.
 */
using System.Runtime.Serialization;

using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TimeInForce
    {
        [EnumMember(Value = "0")]
        Day = 48,

        [EnumMember(Value = "1")]
        GoodTillCancelled = 49,

        [EnumMember(Value = "3")]
        ImmediateOrCancel = 51,

        [EnumMember(Value = "4")]
        FillOrKill = 52,

        [EnumMember(Value = "6")]
        GoodTillDate = 54,

        [EnumMember(Value = "9")]
        Trade = 57,
    }
}
