/*
 * Formats a nullable decimal as text after passing it through a trailing-zero extension.
 */
using FenvaRex.Domain.Extensions;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Decimals
{
    public class DecimalToLabelWithoutTrailingZerosConverter : MvxValueConverter<decimal?, string>
    {
        /// <summary>
        /// A null value skips both extension calls and yields null.
        /// </summary>
        protected override string Convert(decimal? value) => value?.TruncateTrailingZeros().FromDecimalToString();
    }
}
