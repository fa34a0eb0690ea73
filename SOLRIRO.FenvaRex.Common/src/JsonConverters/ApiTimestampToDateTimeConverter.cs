/*
 * Converts DateTime and DateTime? to and from a JSON object holding whole Seconds since the Unix
 * epoch and the Nanos within that second. WriteJson converts the value to UTC, splits the ticks
 * since the epoch into those two fields and writes them as one object. ReadJson reverses that. A
 * tick is 100 ns, so nanosecond detail below one tick does not survive a read.
 */
using Newtonsoft.Json;
using NLog;

namespace SOLRIRO.FenvaRex.Common.JsonConverters
{
    public partial class ApiTimestampToDateTimeConverter : JsonConverter
    {
        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime) || objectType == typeof(DateTime?);
        }

        /// <summary>
        /// Reads an API timestamp object ({ "Seconds": ..., "Nanos": ... } since the Unix epoch) as a UTC DateTime.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null yields null for DateTime? and DateTime.MinValue for plain DateTime. Any
            // other token must start an object, since JObject.Load reads one.
            if (reader.TokenType == JsonToken.Null)
                return objectType == typeof(DateTime?) ? null : default(DateTime);

            var timestamp = Newtonsoft.Json.Linq.JObject.Load(reader);
            var seconds = timestamp.Value<long?>(SecondsPropertyName) ?? 0;
            var nanos = timestamp.Value<long?>(NanosPropertyName) ?? 0;

            // Missing fields count as 0. Integer division truncates, so Seconds 1, Nanos 250 gives
            // the epoch plus 1 s plus 2 ticks, dropping 50 ns.
            return DateTime.UnixEpoch.AddSeconds(seconds).AddTicks(nanos / NanosecondsPerTick);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            // ToUniversalTime treats a value of Unspecified kind as local time before the epoch is
            // subtracted.
            var sinceEpoch = ((DateTime)value).ToUniversalTime() - DateTime.UnixEpoch;
            writer.WriteStartObject();
            writer.WritePropertyName(SecondsPropertyName);
            // Example: 1.5 s after the epoch is 15,000,000 ticks, written as Seconds 1 and Nanos
            // 5,000,000 × 100 = 500,000,000.
            writer.WriteValue(sinceEpoch.Ticks / TimeSpan.TicksPerSecond);
            writer.WritePropertyName(NanosPropertyName);
            writer.WriteValue(sinceEpoch.Ticks % TimeSpan.TicksPerSecond * NanosecondsPerTick);
            writer.WriteEndObject();
        }
        private const int NanosecondsPerTick = 100;
        private const string SecondsPropertyName = "Seconds";
        private const string NanosPropertyName = "Nanos";
    }
}
