/*
 * Holds one node of a market-tag tree: an id, a name, an optional weighting and child tags,
 * validated once in the constructor and read-only afterwards.
 */
namespace FenvaRex.Domain.Models
{
    using System.Collections.Generic;
    using Interfaces;

    internal class MarketTag : IMarketTag
    {
        public MarketTag(int marketTagId, string name, int? weighting, IList<IMarketTag> children)
        {
            {
                Requires.That(!string.IsNullOrEmpty(name), nameof(name), "must not be null or empty");
                Requires.That(marketTagId > 0, nameof(marketTagId), "must be greater then 0");
                // A null weighting is allowed; any given weighting must be at least 1.
                Requires.That(weighting == null || weighting > 0, nameof(weighting), "must be greater then 0");
            }
            MarketTagId = marketTagId;
            Name = name;
            Weighting = weighting;
            // A null children list becomes an empty array, so Children is never null; that array
            // is fixed-size, so adding to it throws.
            Children = children ?? new IMarketTag[0];
        }

        public int MarketTagId { get; }
        public string Name { get; }
        public int? Weighting { get; }
        public IList<IMarketTag> Children { get; }
    }
}
