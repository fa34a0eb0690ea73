/*
 * Converts between prices, points and profit-and-loss for stop-loss and take-profit levels,
 * choosing per market between a knockout calculator and a general calculator. Each method reads
 * the needed factors from the market and passes them on, so the maths itself lives in the two
 * calculators.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    public class TransactionLimitService : ITransactionLimitService
    {
        private readonly IStopLossTakeProfitCalculator _stopLossTakeProfitCalculator;
        private readonly IKnockoutStopLossTakeProfitCalculator _knockoutStopLossTakeProfitCalculator;

        private const int OneHundred = 100;

        public TransactionLimitService(IStopLossTakeProfitCalculator stopLossTakeProfitCalculator, IKnockoutStopLossTakeProfitCalculator knockoutStopLossTakeProfitCalculator)
        {
            _stopLossTakeProfitCalculator = stopLossTakeProfitCalculator;
            _knockoutStopLossTakeProfitCalculator = knockoutStopLossTakeProfitCalculator;
        }

        /// <summary>
        /// Knockouts measure the distance from the trade (open) price directly; other products go
        /// through the market's point factor, bet per and trailing stop conversion factor.
        /// </summary>
        public decimal CalculatePointsFromPrice(Direction direction, decimal orderPrice, decimal tradePrice, IMarket market)
        {
            // On this path knockout markets ignore the direction and the market's factors.
            if (market.IsKnockout)
            {
                // The knockout calculator takes the trade price first and the order price second,
                // the reverse of this method's parameter order.
                return _knockoutStopLossTakeProfitCalculator.CalculatePointsFromPrice(tradePrice, orderPrice);
            }

            return _stopLossTakeProfitCalculator.CalculatePointsFromPrice(direction, orderPrice, tradePrice,
                market.PointFactorDivisor, market.BetPer, market.TrailingStopConversionFactor);
        }

        public decimal? CalculatePointsFromPnL(decimal profitAndLoss, decimal quantity, IMarket market, IPnLCalculationInput pnlCalculationInput)
        {
            // A zero quantity returns null before the calculator is called, so callers must handle
            // a missing point value.
            if (quantity == 0)
            {
                return null;
            }

            return _stopLossTakeProfitCalculator.CalculatePointsFromPnL(profitAndLoss, quantity,
                market.QuantityConversionFactor, market.TrailingStopConversionFactor, pnlCalculationInput);
        }

        /// <summary>
        /// The inverse of CalculatePointsFromPrice for the same direction and market.
        /// </summary>
        public decimal CalculatePriceFromPoints(Direction direction, decimal currentPrice, decimal points, IMarket market)
        {
            // Uses the same knockout split as CalculatePointsFromPrice, so a price turned into
            // points and back goes through the same calculator both ways.
            if (market.IsKnockout)
            {
                return _knockoutStopLossTakeProfitCalculator.CalculatePriceFromPoints(currentPrice, points);
            }

            return _stopLossTakeProfitCalculator.CalculatePriceFromPoints(direction, currentPrice, points,
                market.PointFactorDivisor, market.BetPer, market.TrailingStopConversionFactor);
        }

        /// <summary>
        /// Always uses the knockout calculator, whatever IsKnockout says. The market's knockout
        /// type, and whether it is a Japan FX knockout market, come from extension methods on the
        /// market.
        /// </summary>
        public decimal CalculateUnderlyingPriceFromKnockoutPrice(decimal price, decimal points, IMarket market) =>
            _knockoutStopLossTakeProfitCalculator.CalculateUnderlyingPriceFromKnockoutPrice(
                market.GetKnockoutMarketType(), price, points, market.BetPer, market.PointFactorDivisor,
                market.IsJapanKnockoutFXMarket());

    }

}
