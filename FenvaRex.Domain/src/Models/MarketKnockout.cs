/*
 * MarketKnockout is an immutable record of a market's knockout settings: a bull/bear marker, an
 * optional increment and an optional minimum distance, each with its units, plus a level count and
 * a paired market. The constructor stores every argument unchanged, and nothing is derived or
 * checked later.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values.Base;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Holds the knockout settings of a market.
    /// </summary>
    public class MarketKnockout : IMarketKnockout
    {
        /// <summary>
        /// This is a plain string and not an enum, so any text, including null, is accepted.
        /// </summary>
        private readonly string _bullBear;
        public string BullBear { get { return _bullBear; } }

        /// <summary>
        /// The increment can be null, yet its units field still holds an enum value, so check
        /// HasValue before reading the two together.
        /// </summary>
        private readonly decimal? _knockoutIncrement;
        public decimal? KnockoutIncrement { get { return _knockoutIncrement; } }

        private readonly KnockoutDistanceUnits _knockoutIncrementUnits;
        public KnockoutDistanceUnits KnockoutIncrementUnits { get { return _knockoutIncrementUnits; } }

        private readonly int _knockoutLevels;
        public int KnockoutLevels { get { return _knockoutLevels; } }

        /// <summary>
        /// This distance and its units form the same pair that MarketKnockoutMinDistance carries on
        /// its own.
        /// </summary>
        private readonly decimal? _knockoutMinDistance;
        public decimal? KnockoutMinDistance { get { return _knockoutMinDistance; } }

        private readonly KnockoutDistanceUnits _knockoutMinDistanceUnits;
        public KnockoutDistanceUnits KnockoutMinDistanceUnits { get { return _knockoutMinDistanceUnits; } }

        private readonly int _pairedMarket;
        public int PairedMarket { get { return _pairedMarket; } }

        /// <summary>
        /// There are no range checks, so a negative level count or a null distance is kept exactly
        /// as passed.
        /// </summary>
        public MarketKnockout(string bullBear, decimal? knockoutIncrement, KnockoutDistanceUnits knockoutIncrementUnits, int knockoutLevels, decimal? knockoutMinDistance, KnockoutDistanceUnits knockoutMinDistanceUnits, int pairedMarket)
        {
            _bullBear = bullBear;
            _knockoutIncrement = knockoutIncrement;
            _knockoutIncrementUnits = knockoutIncrementUnits;
            _knockoutLevels = knockoutLevels;
            _knockoutMinDistance = knockoutMinDistance;
            _knockoutMinDistanceUnits = knockoutMinDistanceUnits;
            _pairedMarket = pairedMarket;
        }

    }
}
