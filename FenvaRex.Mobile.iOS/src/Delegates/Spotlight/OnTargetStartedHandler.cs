/*
 * Callback signature receiving the spotlight target whose presentation is starting.
 */
using FenvaRex.Mobile.Core.Spotlight.Targets.Abstractions;

namespace FenvaRex.Mobile.iOS.Delegates.Spotlight
{
    public delegate void OnTargetStartedHandler(SpotlightTarget spotlightTarget);
}
