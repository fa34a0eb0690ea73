/*
 * Sets a scroll view's bottom content inset and scroll indicator inset so its content can scroll
 * clear of something at the bottom. The height comes from the ObstructingViewHeight setter rather
 * than from the event's keyboard frame. Every event is handled on the main queue and animated with
 * the event's duration.
 */
using CoreGraphics;
using UIKit;
using SOLRIRO.FenvaRex.Common;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Base;
using CoreFoundation;

namespace FenvaRex.Mobile.iOS.Services.Keyboard.Controllers
{
    public class KeyboardRevealViewByChangeContentOffsetController : KeyboardStateController
    {
        private readonly UIScrollView _viewToSlide;
        /// <summary>
        /// Extra height added to the obstructing height when the keyboard is shown.
        /// </summary>
        private readonly float _offset;

        private readonly IMvxMessenger _mvxMessenger;
        private float _keyboardHeight;

        public KeyboardRevealViewByChangeContentOffsetController(UIScrollView viewToSlide, float offset = 0.0f)
        {
            _viewToSlide = viewToSlide;
            _offset = offset;
        }

        /// <summary>
        /// Write-only. It must be set before a show event, or the inset is computed from zero plus
        /// _offset.
        /// </summary>
        public float ObstructingViewHeight
        {
            set
            {
                _keyboardHeight = value;
            }
        }

        protected override void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            SlideContentIfNeeded(e);
        }

        protected override void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            SlideContentIfNeeded(e);
        }

        protected override void OnKeyboardFrameChanged(object sender, KeyboardToggleEventArgs e)
        {
            SlideContentIfNeeded(e, true);
        }

        private void SlideContentIfNeeded(KeyboardToggleEventArgs e, bool frameChanged = false)
        {
            DispatchQueue.MainQueue.DispatchAsync(() =>
            {
                float keyboardHeight;

                // Frame changes always use option 0; show and hide use the curve carried by the
                // event.
                var animationCurveOption = frameChanged ? 0 : ConvertAnimationCurve(e.AnimationCurve);

                var convertedValues = 0.0f;

                // Any animation type other than Show, including the type a frame change event
                // carries, resets the inset to zero.
                if (e.AnimationType == KeyboardToggleAnimationType.Show)
                {
                    var obstructingViewRelativeYPosition = convertedValues - _viewToSlide.ContentOffset.Y;

                    var obstructingViewHeight = _keyboardHeight + _offset;

                    var obstructingViewVerticalDistance = obstructingViewRelativeYPosition + obstructingViewHeight;

                    var screenHeight = convertedValues - _viewToSlide.ContentOffset.Y;

                    // With convertedValues at 0, both positions equal minus the content offset and
                    // cancel, so the inset is _keyboardHeight plus _offset. For a content offset
                    // of 100, a height of 300 and an offset of 20, the distance is -100 + 320 =
                    // 220 against -100, giving 320. A negative sum becomes 0: a height of 0 and an
                    // offset of -10 give -110 against -100, which is below.
                    keyboardHeight =
                        obstructingViewVerticalDistance >= screenHeight ? (obstructingViewVerticalDistance - screenHeight) : 0.0f;
                }
                else
                {
                    keyboardHeight = 0;
                }

                UIView.Animate(e.AnimationDuration, 0, animationCurveOption, () =>
                {
                    _viewToSlide.ContentInset = new UIEdgeInsets(0, 0, keyboardHeight, 0);
                    _viewToSlide.ScrollIndicatorInsets = new UIEdgeInsets(0, 0, keyboardHeight, 0);
                },
                null);
            });
        }
    }
}
