/*
 * Reports app tracking as unsupported and disabled on Android, and the request for the tracking
 * popup does nothing.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Droid.Services
{
    public class DroidAppTrackingService : IAppTrackingService
    {
        public bool IsSupported => false;
        public bool IsTrackingEnabled => false;

        public void RequestTrackingPopup()
        {
            
        }
    }
}
