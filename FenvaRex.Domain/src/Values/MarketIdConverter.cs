using FenvaRex.Domain.Values;
using Newtonsoft.Json;

namespace FenvaRex.Domain.Values {
    public class MarketIdConverter : JsonConverter<MarketId> {
        public override void WriteJson(JsonWriter writer, MarketId value, JsonSerializer serializer) {
            // A null MarketId is written as a JSON null.
            writer.WriteValue(value?.ToString());
        }

        public override MarketId ReadJson(JsonReader reader, System.Type objectType, MarketId existingValue, bool hasExistingValue, JsonSerializer serializer) {
            // A non-numeric or missing token yields MarketId 0 rather than an error, so an id of 0
            // also stands for "unparseable".
            if(!int.TryParse(System.Convert.ToString(reader.Value, System.Globalization.CultureInfo.InvariantCulture), out var marketId)) {
                return new MarketId(0);
            }
            return new MarketId(marketId);
        }

    }
}
