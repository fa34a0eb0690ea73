/*
 * String enum converter that falls back to a fixed default instead of failing when a JSON value
 * does not match the enum. It defers to StringEnumConverter and catches only
 * JsonSerializationException. On that exception it logs a warning naming the raw value and type,
 * and returns the constructor's default object unchanged.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NLog;

namespace SOLRIRO.FenvaRex.Common.JsonConverters
{
    public class SafeStringEnumConverter : StringEnumConverter
    {
        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();
        private readonly object _defaultValue;

        public SafeStringEnumConverter(object defaultValue)
        {
            _defaultValue = defaultValue;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch (JsonSerializationException e)
            {
                AnotarLogger.Warn(e, $"Unknown value '{reader.Value}' for {objectType.Name}, using {_defaultValue}.");
                return _defaultValue;
            }
        }
    }
}
