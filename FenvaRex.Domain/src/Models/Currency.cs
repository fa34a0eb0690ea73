/*
 * Currency is an immutable currency identified by its Id, and it works out its symbols on each
 * read by asking an injected ICurrencySymbolService with its ISO code. Equality and hashing use
 * only the Id. A nested EmptyCurrency is shared as Empty; all its values are defaults, and it
 * counts as equal only to itself.
 */
using System;
using System.Diagnostics;

using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Models
{
    [DebuggerDisplay("{ISO}")]
    public class Currency : ICurrency, IEquatable<ICurrency>
    {
        /// <summary>
        /// Every property reads its default: Id and DecimalDigits 0, and null strings.
        /// </summary>
        private class EmptyCurrency : ICurrency, IEquatable<ICurrency>
        {
            public int Id { get; }
            public string Description { get; }
            public string ISO { get; }
            public int DecimalDigits { get; }
            public string Symbol { get; }
            public string ShortSymbol { get; }
        

            public bool Equals(ICurrency other) => ReferenceEquals(this, other);
    }

        public static readonly ICurrency Empty = new EmptyCurrency();

        private readonly ICurrencySymbolService _currencySymbolService;
        private readonly int _id;
        private readonly string _description;
        private readonly string _iso;
        private readonly int _decimalDigits;

        public Currency(
            int id,
            string description,
            string iso,
            int decimalDigits,
            ICurrencySymbolService currencySymbolService)
        {
            _id = id;
            _description = description;
            _iso = iso;
            _decimalDigits = decimalDigits;
            // Only the symbol service is checked; a null or empty ISO or description is stored as
            // given.
            _currencySymbolService = currencySymbolService ?? throw new ArgumentNullException(
                nameof(currencySymbolService),
                "A currency symbol service must be specified");
        }

        public int Id => _id;
        public string Description => _description;
        public string ISO => _iso;
        public int DecimalDigits => _decimalDigits;
        /// <summary>
        /// Nothing is cached, so every read of Symbol or ShortSymbol calls the service again with
        /// the current ISO.
        /// </summary>
        public string Symbol => _currencySymbolService.GetSymbol(ISO);
        public string ShortSymbol => _currencySymbolService.GetShortSymbolIfAvailable(ISO);
    

        /// <summary>
        /// Two currencies with Id 5 are equal even if their ISO or digits differ. Because Empty's
        /// Id reads 0, a Currency with Id 0 reports itself equal to Empty, while Empty.Equals
        /// returns true only for itself.
        /// </summary>
        public bool Equals(ICurrency other) => other != null && other.Id == Id;

        /// <summary>
        /// An object that is not an ICurrency becomes null through the `as` cast, so the result is
        /// false.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as ICurrency);

        /// <summary>
        /// Hashing the Id matches the Id-only equality, so equal currencies always fall into the
        /// same hash bucket.
        /// </summary>
        public override int GetHashCode() => Id;
    }
}
