using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    /// <summary>
    /// A new trade from the ticket: its market, direction and quantity, the knockout level picked (a knockout market's),
    /// how to drop the quote it was priced on, and the trade screen it was placed on (its stop loss, take profit and hedge).
    /// </summary>
    public class PrepareTradeTicketParams : ITradeParameters
    {
        private readonly Action _cancelQuote;

        public PrepareTradeTicketParams(IMarket market, Direction direction, decimal quantity, Action cancelQuote = null,
            IKnockoutTransactionOption knockoutTransactionOption = null, ITradeViewModel ticket = null)
        {
            KnockoutTransactionOption = knockoutTransactionOption;
            Ticket = ticket;
            Market = market;
            Direction = direction;
            Quantity = quantity;
            _cancelQuote = cancelQuote;
        }

        public IMarket Market { get; }

        public Direction Direction { get; }

        public decimal Quantity { get; }

        public IKnockoutTransactionOption KnockoutTransactionOption { get; }

        public ITradeViewModel Ticket { get; }

        public void CancelQuote() => _cancelQuote?.Invoke();
    }
}
