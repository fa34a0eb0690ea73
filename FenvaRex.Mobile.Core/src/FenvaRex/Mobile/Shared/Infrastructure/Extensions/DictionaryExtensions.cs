using System.Collections;

namespace FenvaRex.Mobile.Shared.Infrastructure.Extensions
{
    /// <summary>
    /// Adds context to a dictionary (e.g. an exception's data) without overwriting what is there.
    /// </summary>
    public static class DictionaryExtensions
    {
        public static void AddIfNotAny(this IDictionary dictionary, object key, object value)
        {
            if (!dictionary.Contains(key))
            {
                dictionary.Add(key, value);
            }
        }
    }
}
