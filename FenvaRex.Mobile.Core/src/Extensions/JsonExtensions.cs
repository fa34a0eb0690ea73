/*
 * Builds a dictionary with one entry per requested key. Absent or empty values become an empty
 * string.
 */
using Newtonsoft.Json.Linq;

namespace FenvaRex.Mobile.Core.Extensions;

public static class JsonExtensions
{
	public static IDictionary<string, string> ConvertKeysToDictionary(this JObject json, params string[] keys)
	{
        var keyValues = new Dictionary<string, string>();

        foreach(var key in keys)
        {
            bool hasKey = json.TryGetValue(key, out var keyValue);
            string? keyValueStr = keyValue?.ToString();
            string keyValueToUse = hasKey && !string.IsNullOrEmpty(keyValueStr) ? keyValueStr : string.Empty;

            // Add throws when the same key is passed twice.
            keyValues.Add(key, keyValueToUse);
        }

        return keyValues;
    }
}
