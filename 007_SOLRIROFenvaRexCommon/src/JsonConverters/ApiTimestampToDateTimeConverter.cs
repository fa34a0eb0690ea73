using Newtonsoft.Json;
using NLog;

namespace SOLRIRO.FenvaRex.Common.JsonConverters
{
    public partial class ApiTimestampToDateTimeConverter : JsonConverter
    {
        private static Logger AnotarLogger;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }
        /// <summary>
        /// A DateTime tick is 100 ns, so nanoseconds divide by this; 1,500 ns gives 15 ticks.
        /// </summary>
        private const int NanosecondsPerTick = 100;
        /// <summary>
        /// JSON property names of the seconds and nanoseconds parts of an API timestamp.
        /// </summary>
        private const string SecondsPropertyName = "Seconds";
        private const string NanosPropertyName = "Nanos";
    }
}
