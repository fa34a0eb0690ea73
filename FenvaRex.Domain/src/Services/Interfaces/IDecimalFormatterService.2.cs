/*
 * Turns nullable decimals into display strings: plain with optional precision and currency symbol,
 * as percentages, or precision-limited.
 */
namespace FenvaRex.Domain.Services.Interfaces;

public interface IDecimalFormatterService
{
    string FromDecimalToString(decimal? dec, int? precision = null, string currencySymbol = "");

    string FromDecimalToPercentsString(decimal? dec);

    string FromDecimalToPercentsStringWithoutDecimalPlaces(decimal? dec);

    string FromDecimalToStringWithLimitPrecision(decimal? dec, int limitPrecision);
}
