/*
 * Creates formatted decimals three ways: a plain value with optional precision and trailing-zero
 * trimming off by default, a price with price precision and a fractional pip superscript index,
 * and a knockout price from a knockout level and market.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IFormattedDecimalFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IFormattedDecimal Create(decimal? decimalValue, int? decimalPrecision, bool truncateTrailingZeroes = false);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IFormattedDecimal CreatePrice(decimal? decimalValue, int? pricePrecision, int? fractionalPipSuperscriptIndex);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IFormattedDecimal CreateKnockoutPrice(decimal? decimalValue, decimal? knockoutLevel, IMarket market);
    }
}
