/*
 * Fills a position-details summary from one positions aggregate. The market name, direction,
 * quantity and order id are copied once, in the constructor. Current price, margin and profit and
 * loss start as null; the Update methods replace them, and each change raises a notification
 * through SetProperty. The open price is read from the aggregate each time it is asked for, and
 * the same price is what TryGetPrice reports.
 */
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Values;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    /// <summary>
    /// The summary of a position's details screen, read from the domain aggregate, with the
    /// current price, margin and profit and loss the screen's live observers hand it (none until
    /// they do).
    /// </summary>
    public partial class PositionDetailsSummaryPO
    {
        private IFormattedDecimal _currentPrice;
        private Money? _margin;
        private Money? _profitAndLoss;

        public PositionDetailsSummaryPO(IPositionsAggregate positionsAggregate, bool embeddedPageInd)
            : base(default)
        {
            PositionsAggregate = positionsAggregate;
            _embeddedPageInd = embeddedPageInd;
            MarketName = positionsAggregate.Market.Name;
            OrderDirection = positionsAggregate.OrderDirection;
            Quantity = positionsAggregate.Quantity;
            // Takes the display id from the first position's order id. An aggregate with no
            // positions throws here, because First needs at least one element.
            DisplayOrderId = positionsAggregate.Positions.First().OrderId.ToString();
            IsCurrentPriceVisible = true;
        }

        public IPositionsAggregate PositionsAggregate { get; }

        public IFormattedDecimal OpenPrice => PositionsAggregate.OpenPrice;

        public IFormattedDecimal CurrentPrice
        {
            get => _currentPrice;
            private set => SetProperty(ref _currentPrice, value);
        }

        public Money? Margin
        {
            get => _margin;
            private set => SetProperty(ref _margin, value);
        }

        public Money? ProfitAndLoss
        {
            get => _profitAndLoss;
            private set => SetProperty(ref _profitAndLoss, value);
        }

        /// <summary>
        /// The price the position would close at: the side opposite to its direction.
        /// </summary>
        public void UpdateMarketPrice(MarketPrice marketPrice)
        {
            // A buy position closes by selling, so it reads the sell side of the quote. Any other
            // direction reads the buy side.
            var closeDirection = OrderDirection == Direction.Buy ? Direction.Sell : Direction.Buy;
            // The first position turns the chosen side's price into the formatted current price.
            // The assignment raises a notification for bindings.
            CurrentPrice = PositionsAggregate.Positions.First().GetCurrentPrice(marketPrice.GetPriceForDirection(closeDirection));
        }

        public void UpdateMargin(Money margin)
        {
            Margin = margin;
        }

        public void UpdatePnL(Money pnl)
        {
            ProfitAndLoss = pnl;
        }

        /// <summary>
        /// Gives the aggregate's open price. It returns false when the aggregate or its open price
        /// is null.
        /// </summary>
        protected override bool TryGetPrice(out IFormattedDecimal price)
        {
            price = PositionsAggregate?.OpenPrice;
            return price != null;
        }
    }
}
