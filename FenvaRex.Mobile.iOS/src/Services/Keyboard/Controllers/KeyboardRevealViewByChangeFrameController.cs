/*
 * Moves a view up so that a second view stays visible above the keyboard. On show, working on the
 * main queue, it adds the second view's relative Y, height and _offset, compares that with the
 * screen height left above the keyboard, and animates the first view's Y up by any overlap. On
 * hide it puts the view back at X 0 and Y 0 at once.
 */
using System;
using UIKit;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Base;
using CoreAnimation;
using CoreFoundation;
using Foundation;

namespace FenvaRex.Mobile.iOS.Services.Keyboard.Controllers
{
    public class KeyboardRevealViewByChangeFrameController : KeyboardStateController
    {
        private readonly UIView _viewToSlide;
        private readonly UIView _viewToReveal;
        private readonly float _offset;
        
        public KeyboardRevealViewByChangeFrameController(UIView viewToSlide, UIView viewToReveal, float offset = 0.0f)
        {
            _viewToSlide = viewToSlide;
            _viewToReveal = viewToReveal;
            _offset = offset;
        }

        /// <summary>
        /// Resets only Y to 0 and keeps the current X, unlike the hide handler, which also sets X
        /// to 0.
        /// </summary>
        public void UpdateViewToSlideOriginalFrame()
        {
            _viewToSlide.Frame = new CoreGraphics.CGRect(_viewToSlide.Frame.X, 0.0f, _viewToSlide.Frame.Width,
                     _viewToSlide.Frame.Height);
        }

        protected override void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            // Runs synchronously on the calling thread and is not animated, unlike the show path.
            var frame = _viewToSlide.Frame;

            var destination = new CoreGraphics.CGRect(0, 0.0f, frame.Width, frame.Height);

            _viewToSlide.Frame = destination;
        }

        protected override void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            DispatchQueue.MainQueue.DispatchAsync(() =>
            {
                var obstructingViewRelativeYPosition = _viewToReveal.GetRelativeYPosition();

                var obstructingViewHeight = _viewToReveal.Frame.Height + _offset;

                var obstructingViewVerticalDistance = obstructingViewRelativeYPosition + obstructingViewHeight;

                // Example: screen 800, slide Y 0 and keyboard height 300 give 500. A reveal at Y 450
                // with height 50 and offset 20 reaches 520, so the new Y is -20.
                var screenHeight = UIScreen.MainScreen.Bounds.Height -
                                   (_viewToSlide.Frame.Y + e.KeyboardFrame.Height);

                // The view moves up only when the bottom edge to reveal reaches the visible limit.
                // A bottom of 480 against a limit of 500 gives 0 and no movement.
                var resultingYPosition = obstructingViewVerticalDistance >= screenHeight ?
                    -(obstructingViewVerticalDistance - screenHeight) :
                    0.0f;

                // The same curve is used as the keyboard's own animation.
                var animationCurveOption = ConvertAnimationCurve(e.AnimationCurve);

                var viewToSlide = _viewToSlide;
                UIView.Animate(e.AnimationDuration, 0, animationCurveOption, () =>
                {
                    // Applies only while the current Y is at or below the target, so this step
                    // never moves the view back down.
                    if (Math.Sign(viewToSlide.Frame.Y - resultingYPosition) >= 0)
                    {
                        var frame = viewToSlide.Frame;

                        // X is set to 0 as well, whatever it was before.
                        var destination = new CoreGraphics.CGRect(0, resultingYPosition, frame.Width, viewToSlide.Frame.Height);

                        viewToSlide.Frame = destination;
                    }
                },
                null);
            });   
        }
    }
}
