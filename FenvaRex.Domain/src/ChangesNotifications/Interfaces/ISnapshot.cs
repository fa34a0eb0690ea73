/*
 * Origin-aware snapshot with one read-only flag for keeping it alive.
 */
using FenvaRex.Domain.Interfaces.ChangesNotifications;

namespace FenvaRex.Domain.ChangesNotifications.Interfaces
{
    public interface ISnapshot : IOriginAware
    {
        bool ShouldKeepSnapshotAlive { get; }
    }
}
