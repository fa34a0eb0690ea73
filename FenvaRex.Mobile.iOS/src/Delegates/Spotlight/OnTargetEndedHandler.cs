/*
 * Callback signature receiving the spotlight target whose presentation ended.
 */
using FenvaRex.Mobile.Core.Spotlight.Targets.Abstractions;

namespace FenvaRex.Mobile.iOS.Delegates.Spotlight
{
    public delegate void OnTargetEndedHandler(SpotlightTarget spotlightTarget);
}
