/*
 * A listener processor contract fixed to PositionV2Change items, adding nothing.
 */
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Domain.Processors.Interfaces
{
    public interface IPositionsV2DraleliaUpdatesListenerProcessor : IDraleliaUpdatesListenerProcessor<PositionV2Change>
    {

    }
}
