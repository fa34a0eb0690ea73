namespace FenvaRex.Domain.Inputs
{
    using FenvaRex.Domain.Inputs.Interfaces;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Value Object provide the information for the market price.
    /// </summary>
    internal class NumberFormatInfoParams : INumberFormatInfoParams
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumberFormatInfoParams"/> class.
        /// </summary>
        /// <param name="currencyDecimalDigits">
        /// The currency decimal digits.
        /// </param>
        /// <param name="currencySymbol">
        /// The currency symbol.
        /// </param>
        /// <param name="numberDecimalDigits">
        /// The number decimal digits.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal NumberFormatInfoParams(int? currencyDecimalDigits, string currencySymbol, int? numberDecimalDigits)
        {

        }

        /// <summary>
        /// Gets the currency decimal digits.
        /// </summary>
        public int? CurrencyDecimalDigits { get; }

        /// <summary>
        /// Gets the currency symbol.
        /// </summary>
        public string CurrencySymbol { get; }

        /// <summary>
        /// Gets the number decimal digits.
        /// </summary>
        public int? NumberDecimalDigits { get; }
    }
}
