/*
 * Builds a MarketTag from an id, a name, an optional weighting and a list of child tags, so tags
 * can nest. Each call passes its arguments straight to a new instance.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Factories.Interfaces;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// Factory for market tags. It takes no dependencies.
    /// </summary>
    public class MarketTagFactory : IMarketTagFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketTagFactory()
        {
        }
    

        public IMarketTag Create(int marketTagId, string name, int? weighting, IList<IMarketTag> children)
        {
            return new MarketTag(marketTagId, name, weighting, children);
        }
    }
}
