using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// The V2 ticket opened on a market, side and quantity; the user may change the order type, and the ticket is not
    /// an edit of an existing order.
    /// </summary>
    public class TradeTicketV2ViewModelParams : ITradeTicketV2ViewModelParams
    {
        public TradeTicketV2ViewModelParams(IMarket market, Direction direction, decimal quantity, TradeTicketV2Source tradeTicketSource = default)
        {
            Market = market;
            Direction = direction;
            Quantity = quantity;
            TradeTicketSource = tradeTicketSource;
        }

        public IMarket Market { get; }

        public Direction Direction { get; }

        public TradeTicketV2Source TradeTicketSource { get; }

        public decimal Quantity { get; }

        public bool AllowChangingTransaction { get; set; } = true;

        public int InitialSelectedItemIndex { get; set; }

        public bool EditEnabled { get; set; }
    }
}
