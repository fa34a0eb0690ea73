/*
 * Carries only a market's minimum knockout distance and its units, the same pair MarketKnockout
 * holds, set once in the constructor and never changed.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values.Base;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Holds the minimum knockout distance of a market.
    /// </summary>
    public class MarketKnockoutMinDistance : IMarketKnockoutMinDistance
    {
        /// <summary>
        /// A null distance still comes with a units value, so test HasValue before using the units.
        /// </summary>
        private readonly decimal? _knockoutMinDistance;
        public decimal? KnockoutMinDistance { get { return _knockoutMinDistance; } }

        private readonly KnockoutDistanceUnits _knockoutMinDistanceUnits;
        public KnockoutDistanceUnits KnockoutMinDistanceUnits { get { return _knockoutMinDistanceUnits; } }

        public MarketKnockoutMinDistance(decimal? knockoutMinDistance, KnockoutDistanceUnits knockoutMinDistanceUnits)
        {
            _knockoutMinDistance = knockoutMinDistance;
            _knockoutMinDistanceUnits = knockoutMinDistanceUnits;
        }

    }
}
