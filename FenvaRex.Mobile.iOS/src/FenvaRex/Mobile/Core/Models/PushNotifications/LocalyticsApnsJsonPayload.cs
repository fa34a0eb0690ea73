/*
 * Receives the aps and ll sections of a Localytics APNs payload through write-only properties
 * named after the JSON keys, and keeps them in private fields.
 */
using FenvaRex.Mobile.Core.Models.PushNotifications.Localytics;

namespace FenvaRex.Mobile.Core.Models.PushNotifications
{
    public class LocalyticsApnsJsonPayload
    {
        private ApsPayload _aps;
        private Properties _ll;

        public ApsPayload aps
        {
            set => _aps = value;
        }

        public Properties ll
        {
            set => _ll = value;
        }
    }
}
