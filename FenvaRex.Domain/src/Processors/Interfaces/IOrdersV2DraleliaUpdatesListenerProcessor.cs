/*
 * A Dralelia updates listener processor for OrderV2Change values, with no members of its own.
 */
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Domain.Processors.Interfaces
{
    public interface IOrdersV2DraleliaUpdatesListenerProcessor : IDraleliaUpdatesListenerProcessor<OrderV2Change>
    {
    }
}
