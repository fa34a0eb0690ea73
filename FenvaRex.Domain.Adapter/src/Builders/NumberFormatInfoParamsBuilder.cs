/*
 * Collects optional currency and number format values through chainable setters and passes them to
 * NumberFormatInfoParams on Build. Unset fields stay null and reach the params as null, and a
 * repeated setter call overwrites the earlier value.
 */
using FenvaRex.Domain.Inputs;

namespace FenvaRex.Domain.Adapter.Builders
{
    public class NumberFormatInfoParamsBuilder
    {
        private int? _currencyDecimalDigits;
        private string? _currencySymbol;
        private int? _numberDecimalDigits;

        public NumberFormatInfoParamsBuilder WithCurrencyDecimalDigits(int? currencyDecimalDigits)
        {
            _currencyDecimalDigits = currencyDecimalDigits;
            return this;
        }

        public NumberFormatInfoParamsBuilder WithCurrencySymbol(string? currencySymbol)
        {
            _currencySymbol = currencySymbol;
            return this;
        }

        public NumberFormatInfoParamsBuilder WithNumberDecimalDigits(int? numberDecimalDigits)
        {
            _numberDecimalDigits = numberDecimalDigits;
            return this;
        }

        /// <summary>
        /// Each call creates a fresh instance from the current fields, so Build can run more than
        /// once.
        /// </summary>
        public NumberFormatInfoParams Build()
        {
            return new NumberFormatInfoParams(_currencyDecimalDigits, _currencySymbol, _numberDecimalDigits);
        }
    }
}
