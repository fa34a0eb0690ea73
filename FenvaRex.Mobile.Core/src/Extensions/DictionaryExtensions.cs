/*
 * Makes a shallow copy of a dictionary into a new Dictionary; null input yields null instead of
 * throwing.
 */
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class DictionaryExtensions
    {
        #region Members

        public static Dictionary<TKey, TValue> CopyDictionary<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            if (dictionary is not null)
            {
                // The copy uses the default key comparer, not the source's comparer.
                return new Dictionary<TKey, TValue>(dictionary);
            }
            return null;
        }

        #endregion Members
    }
}
