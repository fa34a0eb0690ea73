/*
 * Execution type of an ExecutionReport, read and written as a one-character string from "0" to "9"
 * and "A" to "I". Each member's number is the character code of its string, so "0" is 48 and "A"
 * is 65, which is why the values jump from 57 to 65.
 */
using System.Runtime.Serialization;

using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

using SOLRIRO.FenvaRex.Common.JsonConverters;

namespace SOLRIRO.FenvaRex.Endpoints.DMA.Enums
{
    // Setting an appropriate default value isn't super practical for Refit API method arguments
    // so disable that and handle a value of `Unknown` in consuming code
    [JsonConverter(typeof(SafeStringEnumConverter), ExecType.Unknown)]
    public enum ExecType
    {
        /// <summary>
        /// Has no EnumMember string and lies outside the character-code range, so it matches no
        /// wire value; it is the fallback passed to the converter above.
        /// </summary>
        Unknown = -1,

        [EnumMember(Value = "0")]
        New = 48,

        [EnumMember(Value = "1")]
        PartiallyFill = 49,

        [EnumMember(Value = "2")]
        Filled = 50,

        [EnumMember(Value = "3")]
        DoneForDay = 51,

        [EnumMember(Value = "4")]
        Canceled = 52,

        [EnumMember(Value = "5")]
        Replace = 53,

        [EnumMember(Value = "6")]
        PendingCancel = 54,

        [EnumMember(Value = "7")]
        Stopped = 55,

        [EnumMember(Value = "8")]
        Rejected = 56,

        [EnumMember(Value = "9")]
        Suspended = 57,

        [EnumMember(Value = "A")]
        PendingNew = 65,

        [EnumMember(Value = "B")]
        Calculated = 66,

        [EnumMember(Value = "C")]
        Expired = 67,

        [EnumMember(Value = "D")]
        Restated = 68,

        [EnumMember(Value = "E")]
        PendingReplace = 69,

        [EnumMember(Value = "F")]
        Trade = 70,

        [EnumMember(Value = "G")]
        TradeCorrect = 71,

        [EnumMember(Value = "H")]
        TradeCancel = 72,

        [EnumMember(Value = "I")]
        RequestForStatus = 73,
    }
}
