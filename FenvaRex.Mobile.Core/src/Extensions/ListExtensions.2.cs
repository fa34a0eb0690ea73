/*
 * List helpers that add or remove given elements one at a time and split a List into consecutive
 * fixed-size chunks.
 */
using System.Collections.Generic;
using System.Linq;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static partial class ListExtensions
    {
        #region Members

        public static void AddRange<T>(this IList<T> list, params T[] elements)
        {
            foreach (var element in elements)
            {
                list.Add(element);
            }
        }

        public static void AddRange<T>(this IList<T> list, IEnumerable<T> elements)
        {
            foreach (var element in elements)
            {
                list.Add(element);
            }
        }

        public static void RemoveRange<T>(this IList<T> list, IEnumerable<T> elements)
        {
            foreach (var element in elements)
            {
                // Remove drops only the first match, so each duplicate in elements removes one
                // more occurrence.
                list.Remove(element);
            }
        }

        public static List<List<T>> ChunkBy<T>(this List<T> source, int chunkSize)
        {
            // Dividing each index by chunkSize groups the elements: chunkSize 3 puts indexes 0–2
            // in one chunk and 3–5 in the next, and the last chunk may be shorter.
            return source.Select((x, i) => new {Index = i, Value = x})
                .GroupBy(x => x.Index / chunkSize)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();
        }

        #endregion Members
    }
}
