using FenvaRex.Mobile.Core.Models.PushNotifications.Localytics;

namespace FenvaRex.Mobile.Core.Models.PushNotifications
{
    /// <summary>
    /// A push notification as the app handles it: the APS part, the market or order it is about,
    /// the raw JSON and the link it carries.
    /// </summary>
    public class PushPayload
    {
        public ApsPayload Payload { get; set; }

        public int MarketId { get; set; }

        public int OrderId { get; set; }

        public string RawPayload { get; set; }

        public string Url { get; set; }
    }
}
