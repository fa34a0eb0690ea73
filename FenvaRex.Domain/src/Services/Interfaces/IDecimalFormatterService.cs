/*
 * Turns nullable decimals into display strings. The result can be plain, with an optional
 * precision and currency symbol. It can be a percentage, with or without decimal places. It can
 * also be cut to a precision limit.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface IDecimalFormatterService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        string FromDecimalToString(decimal? dec, int? precision = null, string currencySymbol = "");

        [MethodImpl(MethodImplOptions.NoInlining)]
        string FromDecimalToPercentsString(decimal? dec);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string FromDecimalToPercentsStringWithoutDecimalPlaces(decimal? dec);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string FromDecimalToStringWithLimitPrecision(decimal? dec, int limitPrecision);
    }
}
