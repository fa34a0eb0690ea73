/*
 * Tests a sequence for null or no elements; Any reads at most one element.
 */
using System.Collections.Generic;
using System.Linq;

namespace SOLRIRO.FenvaRex.Common.Extensions
{
    public static class EnumerableExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source) => source == null || !source.Any();
    }
}
