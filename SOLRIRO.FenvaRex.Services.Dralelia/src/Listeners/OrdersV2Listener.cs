/*
 * Ties the generic listener base to OrderV2DTO updates, using an OrderV2Mapper by default. It also
 * resolves the position of the order_id field and exposes it as the channel key position.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    public class OrdersV2Listener : ListenerBase<OrderV2DTO>
    {
        public OrdersV2Listener(Action<OrderV2DTO> updatedReceivedAction,
            IMapperBase<OrderV2DTO> orderV2Mapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updatedReceivedAction,
            orderV2Mapper ?? new OrderV2Mapper(), updatesProcessor)
        {
            // The snake_case name order_id is what gets looked up here. The result is fixed for
            // the lifetime of the listener because the override is get-only.
            ChannelKeyPositionInUpdateInfo = GetPosition("order_id");
        }

        protected override int? ChannelKeyPositionInUpdateInfo { get; }
    }
}
