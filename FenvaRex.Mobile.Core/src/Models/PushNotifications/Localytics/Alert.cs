/*
 * Defines Json.NET models for a push payload: an alert's text, an aps block with alert, sound,
 * category and content-available flag, and a properties block.
 */
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.Models.PushNotifications.Localytics
{
    public class Alert
    {
        /// <summary>
        /// Only Category can be read from other code; every other property here has a private
        /// getter.
        /// </summary>
        public string Title { set; private get; }

        public string Subtitle { set; private get; }

        public string Body { set; private get; }
    }

    public class ApsPayload
    {
        public Alert Alert { set; private get; }

        public string Sound { set; private get; }

        public string Category { get; set; }

        /// <summary>
        /// The JSON key contains a hyphen, so it is mapped by name.
        /// </summary>
        [JsonProperty("content-available")] public int ContentAvailable { set; private get; }
    }

    public class Properties
    {
        [JsonProperty("test_mode")] public int TestMode { set; private get; }

        public int Pj { set; private get; }

        public int Ca { set; private get; }

        public int Cr { set; private get; }
    }
}
