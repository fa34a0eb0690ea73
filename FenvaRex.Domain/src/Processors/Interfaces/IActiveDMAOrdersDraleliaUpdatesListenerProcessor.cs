/*
 * Narrows the Dralelia updates listener processor to DMAOrdersChange values and adds no members.
 */
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Domain.Processors.Interfaces
{
    public interface IActiveDMAOrdersDraleliaUpdatesListenerProcessor : IDraleliaUpdatesListenerProcessor<DMAOrdersChange>
    {

    }
}
