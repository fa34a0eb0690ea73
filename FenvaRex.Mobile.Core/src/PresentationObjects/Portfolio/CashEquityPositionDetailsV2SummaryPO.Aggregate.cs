/*
 * Works out the book cost once, in the constructor, as the aggregate's quantity times its open
 * price. It stores that cost with its currency text, which the injected converter produces.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Converters.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    /// <summary>
    /// The cash-equity summary with its book cost: what the held quantity cost at its open price.
    /// </summary>
    public partial class CashEquityPositionDetailsV2SummaryPO
    {
        public CashEquityPositionDetailsV2SummaryPO(IPositionsAggregate positionsAggregate, ITotalValueCalculator totalValueCalculator,
            IDecimalToCurrencyStringConverter decimalToCurrencyStringConverter)
            : base(positionsAggregate, totalValueCalculator)
        {
            _decimalToCurrencyStringConverter = decimalToCurrencyStringConverter;
            // Quantity and OpenPrice must both be non-null here. For example, 10 shares opened at
            // 25.50 give a book cost of 255.00, which is then formatted with its currency symbol.
            _bookCost = new BookCost(positionsAggregate.Quantity.Value * positionsAggregate.OpenPrice.Value, decimalToCurrencyStringConverter);
        }

        /// <summary>
        /// Pairs the raw decimal with its text. Both are get-only and set together, so
        /// FormattedValue always matches Value.
        /// </summary>
        private sealed class BookCost : IFormattedDecimal
        {
            public BookCost(decimal value, IDecimalToCurrencyStringConverter converter)
            {
                Value = value;
                FormattedValue = converter.ConvertToFormattedCurrencyWithSymbolString(value);
            }

            public decimal Value { get; }

            public string FormattedValue { get; }
        }
    }
}
