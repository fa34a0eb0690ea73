using System.Globalization;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Formatters
{
    /// <summary>
    /// A total-value calculator bound to a held quantity, so a summary can value it at each price.
    /// </summary>
    public sealed class HeldQuantityTotalValueCalculator : ITotalValueCalculator
    {
        private readonly ITotalValueCalculator _calculator;

        public HeldQuantityTotalValueCalculator(ITotalValueCalculator calculator, decimal quantity)
        {
            _calculator = calculator;
            Quantity = quantity;
        }

        public decimal Quantity { get; }

        public Money CalculateTotalValue(IMarket market, Direction direction, decimal numberOfShares) =>
            _calculator.CalculateTotalValue(market, direction, numberOfShares);
    }

    /// <summary>
    /// The total value of a held quantity as the summaries show it.
    /// </summary>
    public static class TotalValueFormatting
    {
        /// <summary>
        /// The held quantity valued at the market's price for the direction; none for a calculator
        /// bound to no quantity.
        /// </summary>
        public static Money? FormatTotalValue(this ITotalValueCalculator calculator, IMarket market, Direction direction) =>
            calculator is HeldQuantityTotalValueCalculator held
                ? held.CalculateTotalValue(market, direction, held.Quantity)
                : null;

        /// <summary>
        /// The amount, or none when it is empty (a market without a currency).
        /// </summary>
        public static Money? GetValue(this Money? money) => money is { IsEmpty: false } ? money : null;

        public static string ToValue(this Money money, CultureInfo cultureInfo) =>
            money.Currency == null
                ? money.Value.ToString("#,##0.00", cultureInfo)
                : $"{money.Currency.Symbol}{money.Value.ToString("#,##0.00", cultureInfo)}";
    }
}
