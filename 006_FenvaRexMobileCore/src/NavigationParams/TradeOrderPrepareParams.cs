using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// What a ticket hands the trade or order screen it shows: the market, the side, the quantity and
    /// the segment the ticket opened with.
    /// </summary>
    public class TradeOrderPrepareParams : ITradeOrderPrepareParams
    {
        public TradeOrderPrepareParams(ITradeTicketViewModelBase tradeTicket, IMarketPO marketPO, ITransactionPrepareParams transaction, TradeTicketType ticketType)
        {
            TradeTicket = tradeTicket;
            MarketPO = marketPO;
            Direction = transaction.Direction;
            Quantity = transaction.Quantity;
            State = transaction.State;
            TransactionGeneralType = transaction.TransactionGeneralType;
            Order = transaction.Order;
            Signal = transaction.Signal;
            TicketType = ticketType;
            Money = new TransactionMoney(transaction.Quantity?.Value);
        }

        public ITradeTicketViewModelBase TradeTicket { get; }

        public IMarketPO MarketPO { get; }

        public IMarket Market => MarketPO.Market;

        public ISmartSignalPO Signal { get; }

        public Direction Direction { get; }

        public IFormattedDecimal Quantity { get; }

        public State State { get; }

        public TransactionGeneralType TransactionGeneralType { get; }

        public IOrder Order { get; }

        public TradeTicketType TicketType { get; }

        public bool ShouldFillDetailsFromSignal => Signal != null;

        public TransactionMoney Money { get; }
    }
}
