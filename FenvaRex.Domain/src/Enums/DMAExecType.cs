/*
 * Execution report types whose integer values are character codes: New is '0', so 48, and
 * PendingNew is 'A', so 65. Each EnumMember value repeats that character as a string, which
 * EnumMember-aware serializers write and read in place of the member name or number. Unknown is
 * -1, carries no EnumMember and lies outside the character range.
 */
using System.Runtime.Serialization;

namespace FenvaRex.Domain.Enums
{
    public enum DMAExecType
    {
        Unknown = -1,
        [EnumMember(Value = "0")] New = '0',
        [EnumMember(Value = "1")] PartiallyFill = '1',
        [EnumMember(Value = "2")] Filled = '2',
        [EnumMember(Value = "3")] DoneForDay = '3',
        [EnumMember(Value = "4")] Canceled = '4',
        [EnumMember(Value = "5")] Replace = '5',
        [EnumMember(Value = "6")] PendingCancel = '6',
        [EnumMember(Value = "7")] Stopped = '7',
        [EnumMember(Value = "8")] Rejected = '8',
        [EnumMember(Value = "9")] Suspended = '9',
        [EnumMember(Value = "A")] PendingNew = 'A',
        [EnumMember(Value = "B")] Calculated = 'B',
        [EnumMember(Value = "C")] Expired = 'C',
        [EnumMember(Value = "D")] Restated = 'D',
        [EnumMember(Value = "E")] PendingReplace = 'E',
        [EnumMember(Value = "F")] Trade = 'F',
        [EnumMember(Value = "G")] TradeCorrect = 'G',
        [EnumMember(Value = "H")] TradeCancel = 'H',
        [EnumMember(Value = "I")] RequestForStatus = 'I'
    }
}
