/*
 * Wraps a transaction's prepare parameters together with the ticket, the market's presentation
 * object and a money value built from the ticket's quantity. Most properties are expression-bodied
 * and read through to the wrapped transaction on each access rather than copying its values, so
 * they show whatever it holds at that moment.
 */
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
    /// What a ticket hands its trade and order screens: the transaction it was opened for, on the market's
    /// presentation object, with the quantity the ticket holds.
    /// </summary>
    public class TradeOrderPrepareParams : ITradeOrderPrepareParams
    {
        /// <summary>
        /// Read on every access of the forwarded properties below.
        /// </summary>
        private readonly ITransactionPrepareParams _transaction;

        public TradeOrderPrepareParams(ITransactionPrepareParams transaction, ITradeTicketViewModelBase tradeTicket, IMarketPO marketPO, decimal? quantity)
        {
            _transaction = transaction;
            TradeTicket = tradeTicket;
            MarketPO = marketPO;
            // The quantity may be null and is passed to TransactionMoney as is.
            Money = new TransactionMoney(quantity);
        }

        public IMarketPO MarketPO { get; }

        /// <summary>
        /// Always the enum's default, whatever ticket was passed in.
        /// </summary>
        public TradeTicketType TicketType => default;

        public ITradeTicketViewModelBase TradeTicket { get; }

        /// <summary>
        /// True only when the wrapped transaction carries a signal.
        /// </summary>
        public bool ShouldFillDetailsFromSignal => Signal != null;

        public TransactionMoney Money { get; }

        /// <summary>
        /// Reads through MarketPO, so this throws if MarketPO was passed as null.
        /// </summary>
        public IMarket Market => MarketPO.Market;

        public ISmartSignalPO Signal => _transaction.Signal;

        public Direction Direction => _transaction.Direction;

        public IFormattedDecimal Quantity => _transaction.Quantity;

        public State State => _transaction.State;

        public TransactionGeneralType TransactionGeneralType => _transaction.TransactionGeneralType;

        public IOrder Order => _transaction.Order;
    }
}
