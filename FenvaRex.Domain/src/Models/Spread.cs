/*
 * Immutable value object pairing a numeric spread with its display text. Empty is a single shared
 * instance, built once by the static constructor with a value of zero. Equality comes from the
 * ValueObject base, using the values that GetEqualityProperties returns.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values.Base;

namespace FenvaRex.Domain.Models
{
    public class Spread : ValueObject, ISpread
    {
        private readonly decimal _value;
        private readonly string _formattedValue;

        public static readonly ISpread Empty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Spread() => Empty = new Spread(0, "");

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Spread(decimal value, string formattedValue)
        {
            this._value = value;
            this._formattedValue = formattedValue;
        }

        #region Properties

        public decimal Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._value;
            }
        }

        public string FormattedValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._formattedValue;
            }
        }

        #endregion

        /// <summary>
        /// Both fields are listed, number first, so the formatted text counts toward equality
        /// alongside the numeric value.
        /// </summary>
        protected override IEnumerable<object> GetEqualityProperties() => new object[] { _value, _formattedValue };
    }
}
