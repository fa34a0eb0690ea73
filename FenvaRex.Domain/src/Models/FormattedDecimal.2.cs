/*
 * Pairs a decimal with its display text and supplies both as equality members to ValueObject.
 */
using System.Collections.Generic;
using System.Diagnostics;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values.Base;

namespace FenvaRex.Domain.Models {
    [DebuggerDisplay("{FormattedValue}")]
    public class FormattedDecimal : ValueObject, IFormattedDecimal {
        /// <summary>
        /// The shared empty instance is typed as the interface because its class below does not
        /// derive from FormattedDecimal.
        /// </summary>
        public static readonly IFormattedDecimal Empty = new EmptyFormattedDecimal();

        public FormattedDecimal(decimal value, string formattedValue) {
            Value = value;
            FormattedValue = formattedValue;
        }

        public decimal Value { get; }

        public string FormattedValue { get; }

        protected override IEnumerable<object> GetEqualityProperties() {
            yield return Value;
            yield return FormattedValue;
        }

        /// <summary>
        /// A null object holding zero and an empty string; since it does not derive from
        /// ValueObject, it compares by reference.
        /// </summary>
        private class EmptyFormattedDecimal : IFormattedDecimal {
            public decimal Value => decimal.Zero;

            public string FormattedValue => string.Empty;
        }
    }
}
