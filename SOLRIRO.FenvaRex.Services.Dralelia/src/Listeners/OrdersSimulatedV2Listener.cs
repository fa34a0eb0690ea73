/*
 * Ties the generic listener base to OrderSimulatedV2DTO updates. An OrderSimulatedV2Mapper is
 * created when no mapper is passed. The callback and the updates processor go to the base
 * unchanged.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    public class OrdersSimulatedV2Listener : ListenerBase<OrderSimulatedV2DTO>
    {
        /// <summary>
        /// A null mapper falls back to OrderSimulatedV2Mapper. This type is one of those
        /// LsListenerMock can replay, and it is mocked only when simulation mocking is enabled.
        /// </summary>
        public OrdersSimulatedV2Listener(Action<OrderSimulatedV2DTO> updatedReceivedAction,
            IMapperBase<OrderSimulatedV2DTO> orderSimulatedV2DTO = null,
            IUpdatesProcessor updatesProcessor = null) : base(updatedReceivedAction,
            orderSimulatedV2DTO ?? new OrderSimulatedV2Mapper(), updatesProcessor)
        {
        }
    }
}
