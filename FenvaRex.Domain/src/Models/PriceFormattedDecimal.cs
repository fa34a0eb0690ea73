/*
 * Extends FormattedDecimal with a separately formatted superscript part, shown after a caret in
 * the debugger view.
 */
namespace FenvaRex.Domain.Models
{
    using System.Diagnostics;
    using Interfaces;

    [DebuggerDisplay("{FormattedValue}^{FormattedSuperscriptValue}")]
    public partial class PriceFormattedDecimal : FormattedDecimal, IPriceFormattedDecimal
    {
        /// <summary>
        /// Shared instance holding zero, with null for the other three arguments.
        /// </summary>
        public static readonly PriceFormattedDecimal Empty = new PriceFormattedDecimal(decimal.Zero, null, null, null);

        private readonly string _formattedDecimalPlacesValue;

        public string FormattedSuperscriptValue { get; }
    }
}
