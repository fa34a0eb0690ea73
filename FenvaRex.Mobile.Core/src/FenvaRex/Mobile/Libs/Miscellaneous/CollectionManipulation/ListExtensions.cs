using System;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Libs.Miscellaneous.CollectionManipulation
{
    /// <summary>
    /// Searches of an indexed list that walk it from its end.
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// The last item that matches, found by walking back from the end; the type's default when none does.
        /// </summary>
        public static T LastOrDefault<T>(this IList<T> list, Func<T, bool> predicate)
        {
            for (var i = list.Count - 1; i >= 0; i--)
            {
                if (predicate(list[i]))
                {
                    return list[i];
                }
            }

            return default;
        }
    }
}
