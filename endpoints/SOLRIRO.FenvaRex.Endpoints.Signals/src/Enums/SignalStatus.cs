/*
 * Lifecycle states of a signal, serialized through EnumMember as the strings "1" to "6".
 * GetSignals accepts an array of these to filter its results, sent as repeated query keys.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.Enums
{
    public enum SignalStatus
    {
        [EnumMember(Value = "1")]
        PreLive = 1,

        [EnumMember(Value = "2")]
        WithinTriggerLevel = 2,

        [EnumMember(Value = "3")]
        Triggered = 3,

        [EnumMember(Value = "4")]
        Untradeable = 4,

        [EnumMember(Value = "5")]
        Expired = 5,

        [EnumMember(Value = "6")]
        Untriggered = 6
    }
}
