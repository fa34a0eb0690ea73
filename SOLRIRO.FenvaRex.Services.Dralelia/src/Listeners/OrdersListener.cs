/*
 * Ties the generic listener base to OrderDTO updates, using an OrderMapper by default. It also
 * records where the OrderId field sits in an update and exposes that position as the channel key.
 */
using System;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    internal class OrdersListener : ListenerBase<OrderDTO>
    {
        public OrdersListener(Action<OrderDTO> updateReceivedAction,
            IMapperBase<OrderDTO> orderMapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updateReceivedAction,
            orderMapper ?? new OrderMapper(), updatesProcessor)
        {
            // The position is looked up once, after the base constructor has run, and is kept in a
            // read-only override. The int? type allows the lookup to return no position.
            ChannelKeyPositionInUpdateInfo = GetPosition("OrderId");
        }

        protected override int? ChannelKeyPositionInUpdateInfo { get; }
    }
}
