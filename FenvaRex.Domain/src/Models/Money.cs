/*
 * Pairs a decimal amount with a currency and formats it in several styles; the default value acts
 * as an empty marker that is distinct from a zero amount.
 */
namespace FenvaRex.Domain.Models
{
    using System.Diagnostics;
    using Interfaces;

    [DebuggerDisplay("{FormattedWithCurrency}")]
    public struct Money
    {
        /// <summary>
        /// False in default(Money) and Empty, true in any value built by the constructor, so a
        /// constructed zero amount is still not empty.
        /// </summary>
        private readonly bool _isNotEmpty;

        public static readonly Money Empty = default;

        public Money(decimal value, ICurrency currency)
        {
            Requires.That(currency != null, nameof(currency), "must not be null");
            _isNotEmpty = true;
            Currency = currency;
            Value = value;
        }

        public Money Zero => new Money(decimal.Zero, Currency);

        public ICurrency Currency { get; }
        public decimal Value { get; }

        /// <summary>
        /// With comma grouping, 1234 formats as 1,234.0 and 1234.567 as 1,234.57: at least one and
        /// at most two decimals.
        /// </summary>
        public string FormattedWithoutCurrency => $"{Value:#,##0.0#}";

        public string FormattedWithCurrency => $"{Value:#,##0.0#} {Currency.ISO}";

        public string FormattedWithCurrencySymbol => $"{Currency.Symbol}{Value:#,##0.0#}";

        public string FormattedWithShortCurrencySymbol => $"{Currency.ShortSymbol}{Value:#,##0.0#}";

        public bool IsZero => Value == decimal.Zero;

        public bool IsEmpty => !_isNotEmpty;
    }
}
