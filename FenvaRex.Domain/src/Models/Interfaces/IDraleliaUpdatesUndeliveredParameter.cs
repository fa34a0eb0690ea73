/*
 * Parameter whose only member is a read-only DraleliaUpdateAffectedPages value.
 */
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models.Interfaces {
    public interface IDraleliaUpdatesUndeliveredParameter {
        DraleliaUpdateAffectedPages AffectedPages { get; }
    }
}
