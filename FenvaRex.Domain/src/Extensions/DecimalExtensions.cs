/*
 * Decimal helpers for reading the scale, trimming trailing zeros, truncating and rounding to a
 * given number of places, and padding the stored scale.
 */
using FenvaRex.Domain.Models;
using System;

namespace FenvaRex.Domain.Extensions {
    public static class DecimalExtensions {
        public static decimal TruncateTrailingZeros(this decimal value) {
            // G29 prints without trailing zeros, and parsing that text back gives the smallest
            // scale, so 1.500m becomes 1.5m; if parsing fails, the input is returned unchanged.
            if(!decimal.TryParse(value.ToString("G29"), out var result)) {
                return value;
            }

            return result;
        }

        public static bool TryGetValue(this decimal? @this, out decimal value) {
            if(@this.HasValue) {
                value = @this.Value;
                return true;
            }
            value = default;
            return false;
        }

        public static int GetDecimalFractionCount(this decimal value) {
            // The scale sits in bits 16 to 23 of the flags word, so 1.50m gives 2 and 100m gives
            // 0; trailing zeros count.
            return (decimal.GetBits(value)[3] >> 16) & 0x000000FF;
        }

        public static decimal GetDecimalFraction(this decimal value) {
            // The remainder keeps the sign, so -2.75m gives -0.75m.
            return value % 1.0M;
        }

        /// <summary>
        /// Rounds to the wanted places and steps one unit back toward zero when rounding moved away
        /// from zero: 2.567m with 2 rounds to 2.57, which is above the input, so 0.01 is taken off
        /// to give 2.56. Null means 0 places, and negative counts act as 0.
        /// </summary>
        public static decimal Truncate(this decimal decimalNumber, int? decimals) {
            var decimalsValue = decimals ?? default;
            var truncatedDecimal = Math.Round(decimalNumber, Math.Min(Math.Max(0, decimalsValue), 28));

            if(decimalsValue < 0) {
                decimalsValue = 0;
            }

            if(decimalNumber > 0 && truncatedDecimal > decimalNumber) {
                return truncatedDecimal - new decimal(1, 0, 0, false, (byte)decimalsValue);
            }

            if(decimalNumber < 0 && truncatedDecimal < decimalNumber) {
                return truncatedDecimal + new decimal(1, 0, 0, false, (byte)decimalsValue);
            }

            return truncatedDecimal;
        }

        public static decimal TruncateWithSpecifiedDecimalPlaces(this decimal decimalNumber, int decimals) {
            var truncatedValue = decimalNumber.Truncate(decimals);
            // Adding a zero whose scale is decimals pads the scale, so 2.5m with 3 becomes 2.500m
            // and prints three digits.
            return truncatedValue + new decimal(0, 0, 0, false, (byte)decimals);
        }

        public static decimal RoundOffToSpecifiedDecimalPlaces(this decimal decimalNumber, int decimals) {
            // Midpoints round away from zero, so 2.345m with 2 gives 2.35m; the zero then pads the
            // scale as above.
            var convertedValue = Math.Round(decimalNumber, Math.Min(Math.Max(0, decimals), 28), MidpointRounding.AwayFromZero);
            return convertedValue + new decimal(0, 0, 0, false, (byte)decimals);
        }


        public static decimal FromPercentageToFraction(this decimal value) => value / 100;

        public static bool IsGreaterThanOne(this decimal value) => value > 1;

        public static decimal RoundUp(this decimal value, int places) {
            // Scales up, takes the ceiling and scales back: 1.231m with 2 gives 123.1, ceiling
            // 124, result 1.24m. The ceiling moves toward positive infinity, so -1.239m gives
            // -1.23m.
            var decimalPlaces = (decimal)Math.Pow(10.0, Convert.ToDouble(places));
            return  Math.Ceiling(value * decimalPlaces) / decimalPlaces;
        }
    }
}
