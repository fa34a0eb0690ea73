/*
 * Order states coded like DMAExecType: each value is the character in its EnumMember, and shared
 * states use the same character, e.g. Canceled is '4' (52) in both; Unknown is -1.
 */
using System.Runtime.Serialization;

namespace FenvaRex.Domain.Enums
{
    public enum DMAOrderStatus
    {
        Unknown = -1,
        [EnumMember(Value = "0")] New = '0',
        [EnumMember(Value = "1")] PartiallyFilled = '1',
        [EnumMember(Value = "2")] Filled = '2',
        [EnumMember(Value = "4")] Canceled = '4',
        [EnumMember(Value = "6")] PendingCancel = '6',
        [EnumMember(Value = "8")] Rejected = '8',
        [EnumMember(Value = "A")] PendingNew = 'A',
        [EnumMember(Value = "C")] Expired = 'C',
        [EnumMember(Value = "E")] PendingReplace = 'E'
    }
}
