using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    /// <summary>
    /// A new trade from the ticket: its market, direction and quantity, and how to drop the quote it was priced on.
    /// </summary>
    public class PrepareTradeTicketParams : ITradeParameters
    {
        private readonly Action _cancelQuote;

        public PrepareTradeTicketParams(IMarket market, Direction direction, decimal quantity, Action cancelQuote = null)
        {
            Market = market;
            Direction = direction;
            Quantity = quantity;
            _cancelQuote = cancelQuote;
        }

        public IMarket Market { get; }

        public Direction Direction { get; }

        public decimal Quantity { get; }

        public void CancelQuote() => _cancelQuote?.Invoke();
    }
}
