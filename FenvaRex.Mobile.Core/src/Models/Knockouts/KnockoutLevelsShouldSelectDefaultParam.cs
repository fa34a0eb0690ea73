using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Models.Knockouts
{
    /// <summary>
    /// Wraps a single flag so call sites name their intent. True and False build a new instance on
    /// each access, so compare by the property, not by reference.
    /// </summary>
    public class KnockoutLevelsShouldSelectDefaultParam
    {
        private readonly bool _shouldSelectDefaultKnockoutLevelIfNeeded;

        public KnockoutLevelsShouldSelectDefaultParam(bool shouldSelectDefaultKnockoutLevelIfNeeded)
        {
            _shouldSelectDefaultKnockoutLevelIfNeeded = shouldSelectDefaultKnockoutLevelIfNeeded;
        }

        public static KnockoutLevelsShouldSelectDefaultParam True =>
            new KnockoutLevelsShouldSelectDefaultParam(true);

        public static KnockoutLevelsShouldSelectDefaultParam False =>
            new KnockoutLevelsShouldSelectDefaultParam(false);

        public bool ShouldSelectDefaultKnockoutLevelIfNeeded => _shouldSelectDefaultKnockoutLevelIfNeeded;

        /// <summary>
        /// The market whose levels are listed.
        /// </summary>
        public IMarketPO Market { get; set; }

        /// <summary>
        /// A spread bet lists buffer levels instead of the market's knockout levels.
        /// </summary>
        public bool IsSpreadBettable { get; set; }

        /// <summary>
        /// The price per point the ticket asks for; the level at it is picked when the quote's is not there.
        /// </summary>
        public decimal? PricePerPoint { get; set; }

        public Direction Direction { get; set; }

        public IMarketKnockoutQuote MarketKnockoutQuote { get; set; }
    }
}
