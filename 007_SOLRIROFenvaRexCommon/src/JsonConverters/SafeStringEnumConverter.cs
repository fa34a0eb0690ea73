using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NLog;

namespace SOLRIRO.FenvaRex.Common.JsonConverters
{
    /// <summary>
    /// String enum converter that falls back to a fixed value.
    /// </summary>
    public class SafeStringEnumConverter : StringEnumConverter
    {
        private static Logger AnotarLogger;
        /// <summary>
        /// Value used in place of an enum name the converter cannot map.
        /// </summary>
        private readonly object _defaultValue;

        public SafeStringEnumConverter(object defaultValue)
        {
        }
    }
}
