/*
 * Order status in an ExecutionReport, using a subset of the ExecType codes with the same strings
 * and numbers. Unlike ExecType it has no Unknown fallback, so an unlisted string has no member to
 * map to.
 */
using System.Runtime.Serialization;

using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderStatus
    {
        [EnumMember(Value = "0")]
        New = 48,

        [EnumMember(Value = "1")]
        PartiallyFilled = 49,

        [EnumMember(Value = "2")]
        Filled = 50,

        [EnumMember(Value = "4")]
        Canceled = 52,

        [EnumMember(Value = "6")]
        PendingCancel = 54,

        [EnumMember(Value = "8")]
        Rejected = 56,

        [EnumMember(Value = "A")]
        PendingNew = 65,

        [EnumMember(Value = "C")]
        Expired = 67,

        [EnumMember(Value = "E")]
        PendingReplace = 69,
    }
}
