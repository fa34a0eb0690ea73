/*
 * Maps the key/value data of a push message onto properties for Json.NET, one data key per
 * property. The sent time goes through a nested converter that accepts a null, a date token, a
 * millisecond epoch number or numeric string, or a date string. Epoch values become UTC DateTime
 * values, and writing emits a normal JSON date rather than milliseconds.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Droid.Services.PushNotifications.Payloads
{
    /// <summary>
    /// Flat model of the key/value data carried by a push message; each property maps one data key
    /// by the name given in its JsonProperty attribute.
    /// </summary>
    public class FcmJsonPayload
    {
        [JsonProperty("google.delivered_priority")]
        public string DeliveredPriority { get; set; }

        /// <summary>
        /// Parsed by the nested converter so epoch milliseconds become a DateTime.
        /// </summary>
        [JsonProperty("google.sent_time")]
        [JsonConverter(typeof(EpochMillisecondsConverter))]
        public DateTime? SentTime { get; set; }

        /// <summary>
        /// Typed as object so whatever token arrives is kept without conversion.
        /// </summary>
        [JsonProperty("google.ttl")]
        public object Ttl { get; set; }

        [JsonProperty("google.original_priority")]
        public string OriginalPriority { get; set; }

        [JsonProperty("gcm.notification.e")]
        public string GcmNotificationE { get; set; }

        [JsonProperty("from")]
        public string From { get; set; }

        [JsonProperty("google.message_id")]
        public string MessageId { get; set; }

        [JsonProperty("gcm.notification.body")]
        public string GcmNotificationBody { get; set; }

        [JsonProperty("google.c.a.e")]
        public string GoogleCAE { get; set; }

        [JsonProperty("collapse_key")]
        public string CollapseKey { get; set; }

        [JsonProperty("aps")]
        public string PayloadString { get; set; }
        /// <summary>
        /// Integer properties stay 0 when their key is missing.
        /// </summary>
        [JsonProperty("mId")]
        public int MarketId { get; set; }
        [JsonProperty("oId")]
        public int OrderId { get; set; }
        [JsonProperty("category")]
        public string Category { get; set; }
        [JsonProperty("alert")]
        public string Alert { get; set; }
        [JsonProperty("subtitle")]
        public string Subtitle { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("sound")]
        public string Sound { get; set; }

        private class EpochMillisecondsConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                // Accepts both nullable and plain DateTime so the converter can serve either
                // property type.
                return objectType == typeof(DateTime?) || objectType == typeof(DateTime);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                    return null;
                // Json.NET may already have turned date-like strings into a date token, which is
                // returned unchanged.
                if (reader.TokenType == JsonToken.Date)
                    return (DateTime)reader.Value;
                // Numbers and strings both become invariant text, so 1500 and "1500" parse alike.
                var text = Convert.ToString(reader.Value, CultureInfo.InvariantCulture);
                if (string.IsNullOrEmpty(text))
                    return null;
                // Example: 1500 gives a UTC time 1.5 seconds after the Unix epoch.
                if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var ms))
                    return DateTimeOffset.FromUnixTimeMilliseconds(ms).UtcDateTime;
                // Non-numeric text is parsed as a date, keeping the kind it states (UTC, offset or
                // unspecified); text that is not a date throws FormatException.
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                // The value is written as a JSON date, not as milliseconds, so reading it back
                // goes through the date or string branch.
                if (value == null)
                    writer.WriteNull();
                else
                    writer.WriteValue((DateTime)value);
            }
        }
    }
}
