/*
 * Reads configuration items by string key as raw strings, typed values, booleans, integers or
 * string dictionaries. UrlFor has a default body that calls GetItem with the URL type's key, so
 * implementers get it without writing it.
 */
using System.Collections.Generic;

namespace FenvaRex.Domain.Interfaces
{
    public interface IInterestingRetrieveActions
    {
        Dictionary<string, string> GetItemFromCiDictionaryFormat(string key);

        string GetItem(string key);
        T GetItem<T>(string key);
        bool GetItemAsBool(string key);
        int GetItemAsInt(string key);

        /// <summary>
        /// The address of the given kind.
        /// </summary>
        string UrlFor(ValueEnums.UrlType urlType) => GetItem(urlType.InterestingItemKey);
    }
}
