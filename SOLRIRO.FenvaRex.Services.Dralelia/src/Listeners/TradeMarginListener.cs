/*
 * Ties the generic listener base to TradeMarginDTO updates, using a TradeMarginMapper by default.
 * It also resolves the OrderId field position and exposes it as the channel key, the same field
 * name OrdersListener uses.
 */
using System;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners
{
    internal class TradeMarginListener : ListenerBase<TradeMarginDTO>
    {
        public TradeMarginListener(Action<TradeMarginDTO> updateReceivedAction,
            IMapperBase<TradeMarginDTO> tradeMarginMapper = null,
            IUpdatesProcessor updatesProcessor = null) : base(updateReceivedAction,
            tradeMarginMapper ?? new TradeMarginMapper(), updatesProcessor)
        {
            // The position is looked up once, after the base constructor has run, with the same
            // name spelling as OrdersListener. It is then kept in the get-only override below.
            ChannelKeyPositionInUpdateInfo = GetPosition("OrderId");
        }

        protected override int? ChannelKeyPositionInUpdateInfo { get; }
    }
}
