/*
 * Builds market tags that nest into a tree, because each tag takes a list of child tags.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IMarketTagFactory
    {
        /// <summary>
        /// weighting is an optional int?, like the weighting in IMarketFactory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMarketTag Create(int marketTagId, string name, int? weighting, IList<IMarketTag> children);
    }
}
