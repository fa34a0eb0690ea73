/*
 * Kinds of order step. EnumMember pins each member's serialized value to its numeric string, so
 * renaming a member leaves the wire value unchanged.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Signals.Enums
{
    public enum ActionTypeId
    {
        [EnumMember(Value = "1")]
        Open = 1,

        [EnumMember(Value = "2")]
        FullClose = 2,

        [EnumMember(Value = "3")]
        PartClose = 3
    }
}
