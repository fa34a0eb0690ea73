/*
 * Lifecycle state of an alert: added 0, updated, deleted or triggered 3.
 */
namespace FenvaRex.Domain.Enums
{
    public enum AlertState
    {
        Added = 0,
        Updated = 1,
        Deleted = 2,
        Triggered = 3
    }
}
