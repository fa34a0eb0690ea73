/*
 * Exposes a read-only Origin from the change-notifications namespace.
 */
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Domain.Interfaces.ChangesNotifications
{
    public interface IOriginAware
    {
        Origin Origin { get; }
    }
}
