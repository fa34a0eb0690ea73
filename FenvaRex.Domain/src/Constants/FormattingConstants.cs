/*
 * Default decimal places, default pattern templates and regex templates for validating typed
 * amounts. The group sizes are read once from the invariant culture.
 */
namespace FenvaRex.Domain.Constants
{
    using FenvaRex.Domain.Models.Interfaces;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    public static class FormattingConstants
    {
        public const int DistanceDecimalPlaces = 5;
        public const int TrailingStopDefaultDecimalPlaces = 1;
        public const int KnockoutDefaultDecimalPlaces = 1;
        public const int DefaultMaxDecimalPlaces = 28;
        public const int DefaultPrecision = 0;
        public const string DefaultCurrencyNegativePattern = "-$n";
        public const string DefaultCurrencyPositivePattern = "$n";
        public const string DefaultNumberNegativePattern = "-n";
        public const string DefaultPercentNegativePattern = "-n%";
        public const string DefaultPercentPositivePattern = "n%";
        /// <summary>
        /// {0} is placed inside a character class next to digits, {1} is escaped with a backslash,
        /// and {2} sets the maximum number of decimals. The doubled braces survive formatting as a
        /// quantifier. For example, ",", "." and 2 give ^[\d,]*\.?\d{0,2}$, which accepts
        /// "1,234.56" and also the empty string.
        /// </summary>
        public const string FormattedCurrencyWithPrecision = "^[\\d{0}]*\\{1}?\\d{{0,{2}}}$";
        /// <summary>
        /// This is the same template with an optional leading minus, so "-12.5" passes with "," "."
        /// and 2.
        /// </summary>
        public const string NegativeFormattedCurrencyWithPrecision = "^-?[\\d{0}]*\\{1}?\\d{{0,{2}}}$";
        [MethodImpl(MethodImplOptions.NoInlining)]
        static FormattingConstants()
        {
            // For the invariant culture this is the single group size 3.
            DefaultCurrencyGroupSizes = CultureInfo.InvariantCulture.NumberFormat.CurrencyGroupSizes;
        }

        public static readonly int[] DefaultCurrencyGroupSizes;
    }
}
