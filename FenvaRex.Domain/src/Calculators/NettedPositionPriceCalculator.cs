/*
 * Gives the single open price shown for a set of positions in one market. NFA users get the
 * earliest created position's price, and everyone else gets the quantity-weighted average,
 * formatted to the market's price precision.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    public class NettedPositionPriceCalculator : INettedPositionPriceCalculator
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NettedPositionPriceCalculator(IFormattedDecimalFactory formattedDecimalFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
        }
    

        /// <summary>
        /// The quantity-weighted open price of the positions; NFA (FIFO) users see the oldest
        /// position's price.
        /// </summary>
        public IFormattedDecimal Calculate(IMarket market, decimal? quantity, IEnumerable<IPosition> positions, bool isNfaUser)
        {
            var list = positions.ToList();
            // With no positions, a price is built from null and formatted for the market.
            if (list.Count == 0)
                return _formattedDecimalFactory.CreatePrice(null, market.PriceDecimalPlaces, market.FractionalPipSuperscriptIndex);
            if (isNfaUser)
                return list.OrderBy(position => position.CreatedAt).First().OpenPrice;
            // A supplied quantity replaces the summed quantities as the divisor. Prices 10 and 13
            // with quantities 1 and 2 give 36 / 3 = 12, and a zero divisor throws
            // DivideByZeroException.
            var totalQuantity = quantity ?? list.Sum(position => position.Quantity.Value);
            var price = list.Sum(position => position.OpenPrice.Value * position.Quantity.Value) / totalQuantity;
            return _formattedDecimalFactory.CreatePrice(price, market.PriceDecimalPlaces, market.FractionalPipSuperscriptIndex);
        }
    }
}
