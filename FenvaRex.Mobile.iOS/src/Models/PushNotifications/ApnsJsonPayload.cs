/*
 * Holds a push notification's aps block and two integer ids. All three are write-only and kept in
 * private fields.
 */
using FenvaRex.Mobile.Core.Models.PushNotifications;

namespace FenvaRex.Mobile.iOS.Models.PushNotifications
{
    public class ApnsJsonPayload
    {
        #region Backing Fields

        private ApsPayload _aps;
        private int _mId;
        private int _oId;

        #endregion

        public ApsPayload aps { set => _aps = value; }

        public int mId { set => _mId = value; }

        public int oId { set => _oId = value; }
    }
}
