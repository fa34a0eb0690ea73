/*
 * Holds the quote that an NFA check reads and the results the check writes back. The quote side,
 * prices, currency and market have plain setters. The computed quantity, profit or loss and
 * weighted opening price have private setters and are written only through the Set methods.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    /// <summary>
    /// The quote an NFA user's associated positions are checked against, and what the check sets.
    /// </summary>
    public partial class AssociatedPositionsPO
    {
        public IAssociatedPositionMarket SelectedAssociatedPosition { get; set; }

        public string PositionId { get; set; }

        public Direction QuoteDirection { get; set; }

        public bool IsMarketOrder { get; set; }

        public decimal BidPrice { get; set; }

        public decimal OfferPrice { get; set; }

        public string CurrencyId { get; set; }

        public decimal FixedQuantity { get; private set; }

        public decimal ProfitLoss { get; private set; }

        public void SetFixedQuantity(decimal quantity) =>
            FixedQuantity = quantity;

        /// <summary>
        /// Also writes DirectionForNfaUser, so setting the direction here keeps both values equal.
        /// </summary>
        public void SetQuoteDirection(Direction direction)
        {
            QuoteDirection = direction;
            DirectionForNfaUser = direction;
        }

        /// <summary>
        /// The text is price.ToString() in the current culture, keeping the decimal's stored scale.
        /// For example, 1.50m becomes "1.50" where the decimal separator is a dot.
        /// </summary>
        public void SetWeightedOpeningPrice(decimal price) =>
            AssociatedWeightedOpeningPrice = new FormattedDecimal(price, price.ToString());

        public void SetProfitLoss(decimal profitLoss) =>
            ProfitLoss = profitLoss;
    }
}
