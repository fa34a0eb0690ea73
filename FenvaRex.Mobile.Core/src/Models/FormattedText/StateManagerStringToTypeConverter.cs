/*
 * Converts between Type values and the names stored in JSON. A null token, a non-string value or a
 * blank string reads as null. Any other name is trimmed and resolved once, and a name that
 * resolves to nothing throws.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.Models.FormattedText
{
    /// <summary>
    /// Reads a state manager type from its name in JSON: a full type name, or a simple name looked
    /// up among this assembly's types (state managers first). Writes the type's full name.
    /// </summary>
    public class StateManagerStringToTypeConverter : JsonConverter
    {
        private const string StateManagersNamespace = "FenvaRex.Mobile.Core.StateManagers";

        /// <summary>
        /// The cache is shared by all converter instances. A failed lookup is cached as null as
        /// well, so the same unknown name throws again without another search.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Type> Cache = new ConcurrentDictionary<string, Type>();

        public override bool CanConvert(Type objectType) => objectType == typeof(Type);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var name = reader.Value as string;
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            return Cache.GetOrAdd(name.Trim(), Resolve)
                   ?? throw new JsonSerializationException($"No state manager type named '{name}'.");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue((value as Type)?.FullName);
        }

        private static Type Resolve(string name)
        {
            var assembly = typeof(StateManagerStringToTypeConverter).Assembly;
            // A full name is tried in this assembly first, then through Type.GetType, which also
            // accepts an assembly-qualified name.
            var type = assembly.GetType(name, throwOnError: false) ?? Type.GetType(name, throwOnError: false);
            if (type != null)
            {
                return type;
            }

            var candidates = assembly.GetTypes().Where(t => t.Name == name).ToList();
            // When several types share this simple name, one under the state managers namespace
            // wins. Otherwise the first match is used, or null when nothing matches.
            return candidates.FirstOrDefault(t => t.Namespace != null && t.Namespace.StartsWith(StateManagersNamespace, StringComparison.Ordinal))
                   ?? candidates.FirstOrDefault();
        }
    }
}
