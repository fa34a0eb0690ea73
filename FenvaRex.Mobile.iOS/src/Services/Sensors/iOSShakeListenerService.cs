/*
 * Gives feedback for a detected shake by playing a medium haptic impact through
 * iOSHapticFeedbackFactory. On a device where the factory reports no support, IndicateShake does
 * nothing.
 */
using SOLRIRO.FenvaRex.Common;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.iOS.Services.UI;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.iOS.Services.Sensors
{
    [ManualIoCRegistration]
    public class iOSShakeListenerService : IShakeListenerService, IShakeIndicator
    {
        private readonly IMvxMessenger _mvxMessenger;

        public iOSShakeListenerService(IMvxMessenger mvxMessenger)
        {
            _mvxMessenger = mvxMessenger;
        }

        public void IndicateShake()
        {
            // Checked first, so the factory's Instance is used only on supported hardware.
            if (iOSHapticFeedbackFactory.IsSupported)
            {
                iOSHapticFeedbackFactory.Instance.Medium();
            }
        }
    }
}
