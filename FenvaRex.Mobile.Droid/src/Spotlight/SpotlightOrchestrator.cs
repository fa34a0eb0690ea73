/*
 * Drives a spotlight overlay on Android: a container view from an ISpotlightContainerProvider
 * stays hidden until StartSpotlight fades it in over 500 ms and then calls StartTarget, and
 * FinishSpotlight fades or snaps it out, completes TaskCompletionSource and, unless aborting,
 * marks the screens as shown. TryShowSpotlight is the entry point from a fragment and posts its
 * work to the shell activity. CreateSpotlightContainerView has to run before StartSpotlight,
 * because every view operation is skipped while the container field is null or its Java peer is
 * disposed.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Droid.Activities.App;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Core.Spotlight.Targets.Interfaces;
using FenvaRex.Mobile.Core.Spotlight.Views.Interfaces;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.UILibrary;
using Java.Lang;
using Microsoft.Maui.ApplicationModel;
using FenvaRex.Mobile.Droid.Extensions;
using SOLRIRO.Spotlight.Services;

namespace FenvaRex.Mobile.Droid.Spotlight
{
    public class SpotlightOrchestrator : SpotlightOrchestratorBase
    {
        private readonly ISpotlightContainerProvider _spotlightContainerProvider;
        private SpotlightContainer _spotlightContainer;

        /// <summary>
        /// No container provider is stored here, so only what the base constructor sets up is
        /// available.
        /// </summary>
        public SpotlightOrchestrator(ITimerWrapperFactory timerWrapperFactory, ISpotlightInteractor spotlightInteractor) : base(timerWrapperFactory, spotlightInteractor)
        {
        }

        public SpotlightOrchestrator(List<ISpotlightTarget> targets, TimeSpan duration, ISpotlightContainerProvider spotlightContainerProvider, List<SpotlightScreen> spotlightScreens, ITimerWrapperFactory timerWrapperFactory, ISpotlightInteractor spotlightInteractor) : base(targets, duration, spotlightScreens, timerWrapperFactory, spotlightInteractor)
        {
            _spotlightContainerProvider = spotlightContainerProvider;
        }

        protected override ISpotlightContainerView SpotlightContainerView => _spotlightContainer;

        /// <summary>
        /// Guards every touch of the view, since a disposed Java peer can no longer be used and the
        /// field is also nulled on abort.
        /// </summary>
        private bool IsSpotlightContainerNullOrDisposed => _spotlightContainer == null || _spotlightContainer.IsJavaPeerDisposed();

        public void TryShowSpotlight(IFragmentBase fragment)
        {
            // Nothing has been attached yet when the activity is not a ShellActivity or the
            // fragment declines, so these early returns need no DetachEvents.
            if (Platform.CurrentActivity is not ShellActivity shellActivity) return;

            if (!fragment.CanShowSpotlight()) return;

            AttachEvents();

            // The rest runs later on the activity's queue and receives its root view; events stay
            // attached until the fragment's spotlight, if one is returned, has finished.
            shellActivity.Post(async root =>
            {
                if (InProgress) return;

                // A fragment that is hidden by the time the post runs gets no spotlight.
                if (!fragment.IsVisible)
                {
                    DetachEvents();
                    return;
                }

                var spotlightOrchestrator = await fragment.ShowSpotlightIfNeeded(root);
                if (spotlightOrchestrator != null)
                {
                    await spotlightOrchestrator.WaitForFinish();
                }

                DetachEvents();
            });
        }

        public override void FinishSpotlight(bool animate, bool abortRequest = false)
        {
            base.FinishSpotlight(animate, abortRequest);

            // With animation the view fades to alpha 0 over 500 ms, and only then is it hidden and
            // the task completed.
            if (animate && !IsSpotlightContainerNullOrDisposed)
            {
                _spotlightContainer.Animate()?.Alpha(0).SetDuration(500).WithEndAction(new Runnable(() =>
                {
                    HideSpotlightView();
                    TaskCompletionSource?.TrySetResult(true);
                }));
            }
            else
            {
                if (!IsSpotlightContainerNullOrDisposed)
                {
                    _spotlightContainer.Alpha = 0;
                }

                HideSpotlightView();
                TaskCompletionSource?.TrySetResult(true);

                // An aborted run drops the container reference, so later calls treat it as null.
                if (abortRequest)
                {
                    _spotlightContainer = null;
                }
            }

            // Screens are recorded as shown at once, before any fade-out ends; an aborted
            // spotlight is not recorded.
            if (!abortRequest)
            {
                SpotlightInteractor.MarkAsShown(_spotlightScreens);
            }
        }

        protected override void CreateSpotlightContainerView()
        {
            // Without a container from the provider the field keeps whatever value it already had.
            if (_spotlightContainerProvider.SpotlightContainer == null)
            {
                return;
            }
            _spotlightContainer = _spotlightContainerProvider.SpotlightContainer;
            // Kept Gone here so nothing shows before StartSpotlight fades it in.
            _spotlightContainer.Visibility = Android.Views.ViewStates.Gone;
        }

        protected override void StartSpotlight()
        {
            // Alpha is set to 0 before the view becomes visible so it does not appear fully
            // opaque; StartTarget runs only after the fade-in, and never when the container is
            // missing.
            if (!IsSpotlightContainerNullOrDisposed)
            {
                _spotlightContainer.Alpha = 0;
                _spotlightContainer.Visibility = Android.Views.ViewStates.Visible;
                _spotlightContainer.Animate()
                .Alpha(1)
                .SetDuration(500)
                .WithEndAction(new Runnable(StartTarget));
            }
        }

        

        private void HideSpotlightView()
        {
            if (!IsSpotlightContainerNullOrDisposed)
            {
                _spotlightContainer.Visibility = Android.Views.ViewStates.Gone;
            }
        }
    }
}
