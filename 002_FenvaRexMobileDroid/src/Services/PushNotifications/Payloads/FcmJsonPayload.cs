using System;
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

        [JsonProperty("google.sent_time")]
        public DateTime? SentTime { get; set; }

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
    }
}
