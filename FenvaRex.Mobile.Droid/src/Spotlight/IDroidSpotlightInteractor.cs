/*
 * Drives spotlight tours on Android. It can try to show one for a fragment, abort one, or try to
 * finish one. It can also start one for a screen over given views with a canStart callback,
 * returning the orchestrator. One overload also takes screens to mark as shown.
 */
using Android.Views;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using System;

namespace FenvaRex.Mobile.Droid.Spotlight
{
    public interface IDroidSpotlightInteractor
    {
        void TryShowSpotlight(IFragmentBase fragment);
        void AbortSpotlight();
        bool TryFinishSpotlight();
        SpotlightOrchestratorBase ShowSpotlightIfNeeded(SpotlightScreen spotlightScreen, SpotlightScreen[] spotlightScreensToMarkAsShown, Func<bool> canStart, params View[] views);
        SpotlightOrchestratorBase ShowSpotlightIfNeeded(SpotlightScreen spotlightScreen, Func<bool> canStart, params View[] views);
    }
}
