/*
 * Adds a separate superscript text to a formatted decimal and includes it among the equality
 * members, so prices with the same value and main text but different superscripts are not equal.
 */
using System.Collections.Generic;
using System.Diagnostics;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models {
    [DebuggerDisplay("{FormattedValue}^{FormattedSuperscriptValue}")]
    public class PriceFormattedDecimal : FormattedDecimal, IPriceFormattedDecimal {
        /// <summary>
        /// A shared empty price of zero with empty texts; it hides the base class Empty, so
        /// FormattedDecimal.Empty and PriceFormattedDecimal.Empty are different objects.
        /// </summary>
        public static readonly PriceFormattedDecimal Empty = new PriceFormattedDecimal(decimal.Zero, string.Empty, string.Empty);

        public PriceFormattedDecimal(decimal value, string formattedValue, string formattedSuperscriptValue)
            : base(value, formattedValue) {
            FormattedSuperscriptValue = formattedSuperscriptValue;
        }

        public string FormattedSuperscriptValue { get; }

        protected override IEnumerable<object> GetEqualityProperties() {
            yield return Value;
            yield return FormattedValue;
            yield return FormattedSuperscriptValue;
        }
    }
}
