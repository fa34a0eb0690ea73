using FenvaRex.Domain.Models;

namespace FenvaRex.Mobile.Core.PresentationObjects.Formatters
{
    /// <summary>
    /// What the portfolio rows ask of an amount before they show it.
    /// </summary>
    public static class MoneyExtensions
    {
        /// <summary>
        /// True for a zero amount, which the rows do not show.
        /// </summary>
        public static bool IsZeroOrNotNullable(this Money money) => money.IsZero;
    }
}
