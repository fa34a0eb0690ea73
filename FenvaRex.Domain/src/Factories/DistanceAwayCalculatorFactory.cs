/*
 * Picks one of three distance away calculators for a market from its underlying type and knockout
 * flags. Each one receives the market's bet per, point factor divisor and trailing stop conversion
 * factor, together with the pip points calculator and formatted decimal factory held here.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Calculators;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Calculators.Interfaces;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Values;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Gets DistanceAwayCalculator properties
    /// </summary>
    public class DistanceAwayCalculatorFactory : IDistanceAwayCalculatorFactory
    {
        /// <summary>
        /// Both dependencies are shared with MarketPriceFactory, DMAOrderFactory and OrderFactory,
        /// which all receive this factory.
        /// </summary>
        private readonly IPipPointsCalculator _pipPointsCalculator;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DistanceAwayCalculatorFactory(
            IPipPointsCalculator pipPointsCalculator,
            IFormattedDecimalFactory formattedDecimalFactory
            )
        {
            _pipPointsCalculator = pipPointsCalculator;
            _formattedDecimalFactory = formattedDecimalFactory;
        }

    

        /// <summary>
        /// The market must not be null. Its values are read once here, so the calculator keeps the
        /// values it was built with.
        /// </summary>
        public IDistanceAwayCalculator Create(IMarket market)
        {
            var isFx = market.MarketUnderlyingType == MarketUnderlyingType.FX;
            // Because && short-circuits, the Japan knockout check runs only for knockout markets.
            // This branch is tested before the FX split, and it is the only calculator that is
            // told whether the market is FX.
            if (market.IsKnockout && market.IsJapanKnockoutFXMarket())
                return new JapanKnockoutsDistanceAwayCalculator(market.BetPer, market.PointFactorDivisor, market.TrailingStopConversionFactor, isFx, _pipPointsCalculator, _formattedDecimalFactory);
            // Example: an FX market that is not a Japan knockout FX market gets the forex
            // calculator. Any other underlying type, knockout or not, gets the non-forex
            // calculator.
            return isFx
                ? new ForexDistanceAwayCalculator(market.BetPer, market.PointFactorDivisor, market.TrailingStopConversionFactor, _pipPointsCalculator, _formattedDecimalFactory)
                : new NonForexDistanceAwayCalculator(market.BetPer, market.PointFactorDivisor, market.TrailingStopConversionFactor, _pipPointsCalculator, _formattedDecimalFactory);
        }
    }
}
