using FenvaRex.Domain.Models.Interfaces;

namespace SOLRIRO.Shared.Abstractions.Factories
{
    /// <summary>
    /// A null value or null precision is allowed, so callers must handle a result with no value.
    /// </summary>
    public interface IFormattedDecimalFactory
    {
        /// <param name="truncateTrailingZeroes">Set to true if you want to get rid of trailing zeroes in the decimal value</param>
        IFormattedDecimal Create(
            decimal? decimalValue,
            int? decimalPrecision,
            bool truncateTrailingZeroes = false);

        /// <summary>
        /// Converts a raw price into a Price with fractional pip applied if any. Eg: Raw price is 10036.5 and fractional pip is 1 with pricePrecision as 1; this would mean the fractional value would effectively be 3650
        /// and the price would be 10036.3650, now the superscript index tells us where to apply the superscript value. In this case it would 10036.1+3650.
        /// </summary>        
        /// <param name="decimalValue">The raw price value as sent by the server. This might have the fractional pip value applied already but not be in the display format.</param>
        /// <param name="pricePrecision">The price to this decimal point is going to be displayed.</param>
        /// <param name="fractionalPipSuperscriptIndex">If there is a fractional pip, then how many digits from the end will be the superscript, if any.</param>
        IFormattedDecimal CreatePrice(
            decimal? decimalValue,
            int? pricePrecision,
            int? fractionalPipSuperscriptIndex);
    }
}
