/*
 * Fixes the Dralelia updates listener processor to OrdersChange values and declares nothing more.
 */
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Domain.Processors.Interfaces
{
    public interface IActiveOrdersDraleliaUpdatesListenerProcessor : IDraleliaUpdatesListenerProcessor<OrdersChange>
    {

    }
}
