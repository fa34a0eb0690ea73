using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Utilities
{
    /// <summary>
    /// Conversions of streamed field values (strings, null when empty) to typed values.
    /// </summary>
    public static class DataTypeConverter
    {
        /// <summary>
        /// The space-separated field names, in the dictionary's order.
        /// </summary>
        public static string SchemaFromDictionary<T>(Dictionary<string, T> map) => string.Join(" ", map.Keys);

        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);

        public static string ValueOrNull(object value) => string.IsNullOrEmpty(value?.ToString()) ? null : value.ToString();

        /// <summary>
        /// Converts to T (nullable types allowed); null or empty gives default(T).
        /// </summary>
        public static T Convert<T>(object value)
        {
            var text = ValueOrNull(value);
            if (text == null)
            {
                return default;
            }

            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)(type.IsEnum ? Enum.Parse(type, text, true) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture));
        }
    }
}
