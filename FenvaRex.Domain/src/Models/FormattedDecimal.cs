/*
 * FormattedDecimal is an immutable pair of a decimal and its display text, and it compares by
 * value through the ValueObject base. The base uses the attributes yielded below to decide
 * equality.
 */
using System.Collections.Generic;
using System.Diagnostics;

using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values.Base;

namespace FenvaRex.Domain.Models
{
    [DebuggerDisplay("{FormattedValue}")]
    public class FormattedDecimal : ValueObject, IFormattedDecimal
    {
        /// <summary>
        /// Value reads 0 and FormattedValue reads null. This class does not derive from
        /// ValueObject, so it compares by reference.
        /// </summary>
        private class EmptyFormattedDecimal : IFormattedDecimal
        {
            public decimal Value { get; }
            public string FormattedValue { get; }
        }

        public static readonly IFormattedDecimal Empty = new EmptyFormattedDecimal();

        private readonly decimal _value;
        private readonly string _formattedValue;

        public FormattedDecimal(decimal value, string formattedValue)
        {
            _value = value;
            _formattedValue = formattedValue;
        }

        public decimal Value => _value;
        public string FormattedValue => _formattedValue;

        /// <summary>
        /// Both parts count, so 1.5 shown as "1.50" is not equal to 1.5 shown as "1.5".
        /// </summary>
        protected override IEnumerable<object> GetAttributesToIncludeInEqualityCheck()
        {
            yield return _value;
            yield return _formattedValue;
        }
    }
}
