/*
 * An iOS spotlight orchestrator that lays a clear, full-screen container over the key window. It
 * fades the container in when a spotlight starts and removes it when the spotlight finishes. The
 * container is created lazily on show and disposed on hide, so each run gets a fresh view. A null
 * _spotlightContainerView means nothing is on screen.
 */
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using UIKit;

namespace FenvaRex.Mobile.iOS.Spotlight
{
    public class SpotlightOrchestrator : SpotlightOrchestratorBase
    {
        const double AnimationDuration = 0.3;

        UIView _spotlightContainerView;

        public override void FinishSpotlight(bool animate, bool abortRequest = false)
        {
            // The view is captured in a local so the fade-out closure keeps this view even after
            // HideSpotlightView clears the field.
            var containerView = _spotlightContainerView;

            if (containerView is null)
            {
                return;
            }

            if (!animate)
            {
                HideSpotlightView();
                return;
            }

            // An animated finish fades alpha to 0 over 0.3 seconds, then tears the view down on
            // completion.
            UIView.Animate(AnimationDuration,
                () => containerView.Alpha = 0,
                () => HideSpotlightView());
        }

        protected override void CreateSpotlightContainerView()
        {
            _spotlightContainerView = new UIView(UIScreen.MainScreen.Bounds)
            {
                BackgroundColor = UIColor.Clear,
                Alpha = 0,
                Hidden = true
            };

            UIApplication.SharedApplication.KeyWindow?.AddSubview(_spotlightContainerView);
        }

        protected override void StartSpotlight()
        {
            ShowSpotlightView();
        }

        void ShowSpotlightView()
        {
            if (_spotlightContainerView is null)
            {
                CreateSpotlightContainerView();
            }

            var containerView = _spotlightContainerView;

            containerView.Hidden = false;
            containerView.Superview?.BringSubviewToFront(containerView);

            UIView.Animate(AnimationDuration, () => containerView.Alpha = 1);
        }

        void HideSpotlightView()
        {
            if (_spotlightContainerView is null)
            {
                return;
            }

            _spotlightContainerView.Hidden = true;
            _spotlightContainerView.RemoveFromSuperview();
            _spotlightContainerView.Dispose();
            _spotlightContainerView = null;
        }
    }
}
