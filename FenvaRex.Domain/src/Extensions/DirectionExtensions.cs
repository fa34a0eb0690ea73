namespace FenvaRex.Domain.Extensions
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Models.Interfaces;

    public static class DirectionExtensions
    {
        public static Direction ToOppositeDirection(this Direction direction) =>
            direction == Direction.Buy ? Direction.Sell : Direction.Buy;

        /// <summary>
        /// Buying a bear knockout sells the underlying, so its stop and limit are checked as for the
        /// opposite direction.
        /// </summary>
        public static Direction ToTransactionOptionValidationDirection(this Direction direction, IMarket market) =>
            market.GetKnockoutMarketType() == KnockoutMarketType.MarketBearType ? direction.ToOppositeDirection() : direction;
    }
}
