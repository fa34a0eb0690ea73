/*
 * Holds shared formatting defaults: pattern strings that are resolved through
 * DecimalFormattingPatterns, group sizes, precisions and regex templates.
 */
namespace FenvaRex.Domain.Constants {
    public static class FormattingConstants {
        /// <summary>
        /// Used when the culture supplies no usable group sizes, which gives groups of three
        /// digits.
        /// </summary>
        public static readonly int[] DefaultCurrencyGroupSizes = { 3 };

        public const int DistanceDecimalPlaces = 5;

        public const int TrailingStopDefaultDecimalPlaces = 1;

        public const int KnockoutDefaultDecimalPlaces = 1;

        public const int DefaultMaxDecimalPlaces = 28;

        /// <summary>
        /// Zero digits for currency and numbers unless a caller's params override them.
        /// </summary>
        public const int DefaultPrecision = 0;

        public const string DefaultCurrencyNegativePattern = "-$n";

        public const string DefaultCurrencyPositivePattern = "$n";

        public const string DefaultNumberNegativePattern = "-n";

        public const string DefaultPercentNegativePattern = "-n%";

        public const string DefaultPercentPositivePattern = "n%";

        /// <summary>
        /// A string.Format template: {0} goes into the digit character class, {1} follows a
        /// backslash, {2} is the maximum number of fraction digits, and {{ }} stay literal braces.
        /// </summary>
        public const string FormattedCurrencyWithPrecision = @"^[\d{0}]*\{1}?\d{{0,{2}}}$";

        public const string NegativeFormattedCurrencyWithPrecision = @"^-?[\d{0}]*\{1}?\d{{0,{2}}}$";

        public const string PolishCurrencyNegativePattern = "-n $";

        public const string PolishCurrencyPositivePattern = "n $";
    }
}
