/*
 * Turns nullable decimals into currency, number and percent strings, and returns an empty string
 * for null. Currency and number formatting ask the repository for a format matching the wanted
 * digit count and symbol, so equal requests share one cached NumberFormatInfo. Percent formatting
 * uses the repository's default instance.
 */
using FenvaRex.Domain.Adapter.Builders;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Service {
    [ManualIoCRegistration]
    public class DecimalFormatterService : IDecimalFormatterService {
        private readonly INumberFormatInfoRepository _numberFormatInfoRepository;

        public DecimalFormatterService(INumberFormatInfoRepository numberFormatInfoRepository) {
            _numberFormatInfoRepository = numberFormatInfoRepository;
        }

        public string FromDecimalToString(decimal? dec, int? precision = null, string currencySymbol = "") {
            if(!dec.HasValue) {
                return string.Empty;
            }

            var value = dec.Value;
            if(precision == null) {
                // With no precision given, the value's own scale is used, so 1.50m keeps two
                // digits and 2m shows none.
                precision = value.GetDecimalFractionCount();
            }

            var numberFormatParams = new NumberFormatInfoParamsBuilder()
                .WithCurrencyDecimalDigits(precision.Value)
                .WithCurrencySymbol(currencySymbol)
                .Build();

            var numberFormat = _numberFormatInfoRepository.Get(numberFormatParams);

            return value.ToString("C", numberFormat);
        }

        public string FromDecimalToStringWithLimitPrecision(decimal? dec, int limitPrecision) {
            if(!dec.HasValue) {
                return string.Empty;
            }

            var value = dec.Value;
            // Takes the stored scale, capped by limitPrecision, and then strips trailing zeros:
            // 1.230m with limit 2 gives 1.23, while 2.500m gives 2.50 and then 2.5.
            var precision = value.GetDecimalFractionCount();

            if(precision > limitPrecision) {
                precision = limitPrecision;
            }

            var numberFormatParams = new NumberFormatInfoParamsBuilder()
                .WithNumberDecimalDigits(precision)
                .Build();

            var numberFormat = _numberFormatInfoRepository.Get(numberFormatParams);

            var formatted = value.ToString("N", numberFormat);
            // With no separator there is nothing after it to trim, and trimming zeros would eat
            // integer digits such as those of 100.
            if(!formatted.Contains(numberFormat.NumberDecimalSeparator)) {
                return formatted;
            }

            // Removing the separator's characters drops a separator left bare once every fraction
            // digit was zero, as when 3.00 becomes 3.
            return formatted.TrimEnd('0').TrimEnd(numberFormat.NumberDecimalSeparator.ToCharArray());
        }

        public string FromDecimalToPercentsString(decimal? dec) {
            var numberFormat = _numberFormatInfoRepository.DefaultNumberFormatInfo;
            // P multiplies by 100 and uses the two percent digits of a new NumberFormatInfo with
            // the n% pattern, so 0.125 gives 12.50%.
            return dec.HasValue ? dec.Value.ToString("P", numberFormat) : string.Empty;
        }

        public string FromDecimalToPercentsStringWithoutDecimalPlaces(decimal? dec) {
            var numberFormat = _numberFormatInfoRepository.DefaultNumberFormatInfo;
            // P0 drops the fraction digits, so 0.12 gives 12%.
            return dec.HasValue ? dec.Value.ToString("P0", numberFormat) : string.Empty;
        }
    }
}
