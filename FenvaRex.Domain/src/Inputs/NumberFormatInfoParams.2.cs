/*
 * An immutable key naming which NumberFormatInfo fields to override, where a null member leaves
 * that field at its default. Value equality on all three members lets the repository's cache find
 * an earlier entry built for equal settings.
 */
using System;
using FenvaRex.Domain.Inputs.Interfaces;

namespace FenvaRex.Domain.Inputs {
    public class NumberFormatInfoParams : INumberFormatInfoParams {
        public NumberFormatInfoParams(int? currencyDecimalDigits, string currencySymbol, int? numberDecimalDigits) {
            CurrencyDecimalDigits = currencyDecimalDigits;
            CurrencySymbol = currencySymbol;
            NumberDecimalDigits = numberDecimalDigits;
        }

        public int? CurrencyDecimalDigits { get; }

        public string CurrencySymbol { get; }

        public int? NumberDecimalDigits { get; }

        public override bool Equals(object obj) {
            // Objects that are not NumberFormatInfoParams are never equal to this one, even if
            // they implement the same interface with the same values.
            if(obj is not NumberFormatInfoParams @params) {
                return false;
            }

            if(ReferenceEquals(this, @params)) {
                return true;
            }

            return CurrencyDecimalDigits == @params.CurrencyDecimalDigits &&
                   CurrencySymbol == @params.CurrencySymbol &&
                   NumberDecimalDigits == @params.NumberDecimalDigits;
        }

        public override int GetHashCode() {
            // Hashes the same three members that Equals compares, so equal keys land together; a
            // null symbol and an empty symbol are different keys.
            return HashCode.Combine(CurrencyDecimalDigits, CurrencySymbol, NumberDecimalDigits);
        }
    }
}
