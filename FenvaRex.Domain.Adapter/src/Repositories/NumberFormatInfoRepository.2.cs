/*
 * Builds NumberFormatInfo objects from the platform culture's separators, group sizes and currency
 * symbol, with fixed patterns and zero default precision. Setup builds a default instance at
 * construction and on Refresh, and copies its separators and signs into the public properties. Get
 * looks in a cache keyed by the params' value equality. On a miss it builds a new instance from
 * the current culture, overrides only the fields the params set, and stores it. Refresh rebuilds
 * the defaults and empties the cache, so later lookups use the new culture.
 */
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Inputs;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Collections.Concurrent;
using System.Globalization;

namespace FenvaRex.Domain.Adapter.Repositories {
    public class NumberFormatInfoRepository : INumberFormatInfoRepository {
        /// <summary>
        /// A currency symbol equal to this switches UpdateCurrencyPatterns to patterns that put the
        /// number first and the symbol after a space.
        /// </summary>
        private const string PolishCurrencySymbol = "zł";

        private readonly IPlatformCulture _platformCulture;
        /// <summary>
        /// The cache lives for the whole object and is emptied by Refresh, so entries are built
        /// again after a culture change.
        /// </summary>
        private readonly ConcurrentDictionary<INumberFormatInfoParams, NumberFormatInfo> _numberFormatInfoCache
            = new ConcurrentDictionary<INumberFormatInfoParams, NumberFormatInfo>();

        private NumberFormatInfo _numberFormatInfoHolder;

        public NumberFormatInfoRepository(IPlatformCulture platformCulture) {
            _platformCulture = platformCulture;
            Setup(platformCulture);
        }

        public NumberFormatInfo DefaultNumberFormatInfo { get; private set; }

        public string NumberDecimalSeparator { get; private set; }

        public string NegativeSign { get; private set; }

        public string CurrencyGroupSeparator { get; private set; }

        public string CurrencyDecimalSeparator { get; private set; }

        public string PositiveSign { get; private set; }

        /// <summary>
        /// Callers get the cached object itself, so equal params always return the same instance
        /// once it is stored.
        /// </summary>
        public NumberFormatInfo Get(INumberFormatInfoParams numberFormatInfoParams) {
            if(_numberFormatInfoCache.TryGetValue(numberFormatInfoParams, out var numberFormatInfo)) {
                return numberFormatInfo;
            }

            // A new instance on every miss, never the default one, so overrides stay out of
            // DefaultNumberFormatInfo and out of other cache entries.
            numberFormatInfo = Create(_platformCulture);

            if(numberFormatInfoParams.CurrencyDecimalDigits.HasValue) {
                numberFormatInfo.CurrencyDecimalDigits = numberFormatInfoParams.CurrencyDecimalDigits.Value;
            }

            // The symbol decides the patterns, so they are recomputed here. An empty symbol is not
            // null and is still applied, which gives the default $n and -$n patterns.
            if(numberFormatInfoParams.CurrencySymbol != null) {
                numberFormatInfo.CurrencySymbol = numberFormatInfoParams.CurrencySymbol;
                UpdateCurrencyPatterns(numberFormatInfo);
            }

            if(numberFormatInfoParams.NumberDecimalDigits.HasValue) {
                numberFormatInfo.NumberDecimalDigits = numberFormatInfoParams.NumberDecimalDigits.Value;
            }

            // If two misses for equal params race, TryAdd keeps the first instance and the other
            // caller still gets the copy it built.
            _numberFormatInfoCache.TryAdd(numberFormatInfoParams, numberFormatInfo);
            return numberFormatInfo;
        }

        public void Refresh() {
            Setup(_platformCulture);
            // Entries were built from the culture at the time of their first Get, so clearing
            // makes them rebuild against the refreshed culture.
            _numberFormatInfoCache.Clear();
        }

        private void Setup(IPlatformCulture platformCulture) {
            _numberFormatInfoHolder = Create(platformCulture);
            DefaultNumberFormatInfo = _numberFormatInfoHolder;
            NumberDecimalSeparator = _numberFormatInfoHolder.NumberDecimalSeparator;
            NegativeSign = _numberFormatInfoHolder.NegativeSign;
            CurrencyGroupSeparator = _numberFormatInfoHolder.CurrencyGroupSeparator;
            CurrencyDecimalSeparator = _numberFormatInfoHolder.CurrencyDecimalSeparator;
            PositiveSign = _numberFormatInfoHolder.PositiveSign;
        }

        private NumberFormatInfo Create(IPlatformCulture platformCulture) {
            // Only separators, group sizes and the currency symbol come from the culture; the
            // patterns and digit counts below are fixed.
            var nfi = platformCulture.GetNumberFormatInfo();
            var groupSize = nfi.CurrencyGroupSizes;

            // Falls back to groups of three when the culture gives no sizes or a leading zero,
            // since a leading zero would leave digits ungrouped.
            if(groupSize.Length == 0 || groupSize[0] == 0) {
                groupSize = FormattingConstants.DefaultCurrencyGroupSizes;
            }

            // Number and currency share the same group sizes. The pattern maps turn strings into
            // the integer codes NumberFormatInfo expects; for example -n becomes 1.
            var numberFormatInfo = new NumberFormatInfo {
                CurrencyDecimalSeparator = nfi.CurrencyDecimalSeparator,
                CurrencyGroupSeparator = nfi.CurrencyGroupSeparator,
                CurrencyGroupSizes = groupSize,

                NumberDecimalSeparator = nfi.NumberDecimalSeparator,
                NumberGroupSeparator = nfi.NumberGroupSeparator,
                NumberGroupSizes = groupSize,
                NumberNegativePattern = DecimalFormattingPatterns.NumberNegativePatterns[FormattingConstants.DefaultNumberNegativePattern],
                NumberDecimalDigits = FormattingConstants.DefaultPrecision,

                CurrencySymbol = nfi.CurrencySymbol,
                CurrencyDecimalDigits = FormattingConstants.DefaultPrecision,

                PercentNegativePattern = DecimalFormattingPatterns.PercentNegativePattern[FormattingConstants.DefaultPercentNegativePattern],
                PercentPositivePattern = DecimalFormattingPatterns.PercentPositivePattern[FormattingConstants.DefaultPercentPositivePattern],
                PercentDecimalSeparator = nfi.PercentDecimalSeparator,
                PercentGroupSeparator = nfi.PercentGroupSeparator
            };

            UpdateCurrencyPatterns(numberFormatInfo);

            return numberFormatInfo;
        }

        /// <summary>
        /// Example: the symbol zł selects n $ and -n $, codes 3 and 8, so 5 formats as "5 zł". Any
        /// other symbol gets $n and -$n, codes 0 and 1.
        /// </summary>
        private static void UpdateCurrencyPatterns(NumberFormatInfo nfi) {
            var currencyPattern = FormattingConstants.DefaultCurrencyPositivePattern;
            var currencyNegativePattern = FormattingConstants.DefaultCurrencyNegativePattern;

            if(nfi.CurrencySymbol == PolishCurrencySymbol) {
                currencyPattern = FormattingConstants.PolishCurrencyPositivePattern;
                currencyNegativePattern = FormattingConstants.PolishCurrencyNegativePattern;
            }

            nfi.CurrencyPositivePattern = DecimalFormattingPatterns.CurrencyPositivePatterns[currencyPattern];
            nfi.CurrencyNegativePattern = DecimalFormattingPatterns.CurrencyNegativePatterns[currencyNegativePattern];
        }
    }
}
