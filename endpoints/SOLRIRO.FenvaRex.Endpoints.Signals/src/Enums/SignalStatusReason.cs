/*
 * Reasons attached to a signal status, each pinned by EnumMember to a numeric string from "1" to
 * "6". Keep each number and its Value string matched when adding members.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.Enums
{
    public enum SignalStatusReason
    {
        [EnumMember(Value = "1")]
        CutOff = 1,

        [EnumMember(Value = "2")]
        StopLossHit = 2,

        [EnumMember(Value = "3")]
        TimeElapsed = 3,

        [EnumMember(Value = "4")]
        Withdrawn = 4,

        [EnumMember(Value = "5")]
        TakeProfitHit = 5,

        [EnumMember(Value = "6")]
        TriggeredThenExpired = 6
    }
}
