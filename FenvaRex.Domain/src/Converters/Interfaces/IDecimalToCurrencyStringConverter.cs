/*
 * Turns a decimal amount into a formatted currency string that includes the currency symbol.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Converters.Interfaces
{
    public interface IDecimalToCurrencyStringConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        string ConvertToFormattedCurrencyWithSymbolString(decimal value);
    }
}
