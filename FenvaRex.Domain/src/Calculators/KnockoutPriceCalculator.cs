using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public class KnockoutPriceCalculator : IKnockoutPriceCalculator
    {
        /// <summary>
        /// Knockout prices are given to one decimal place.
        /// </summary>
        private const int PriceDecimalPlaces = 1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KnockoutPriceCalculator()
        {
        }
    

        /// <summary>
        /// A bull knockout is worth the distance of the price above the knockout level, a bear
        /// knockout the distance below it.
        /// </summary>
        public decimal CalculateKnockoutPriceValue(decimal price, decimal knockoutLevel, decimal betPer, int pointFactorDivisor, bool isJpFx, KnockoutMarketType knockoutMarketType)
        {
            var distance = knockoutMarketType == KnockoutMarketType.MarketBearType ? knockoutLevel - price : price - knockoutLevel;
            return decimal.Round(distance, PriceDecimalPlaces, MidpointRounding.AwayFromZero);
        }
    }
}
