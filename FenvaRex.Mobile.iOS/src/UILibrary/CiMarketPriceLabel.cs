/*
 * A label that fades its text color from one market color to another when its State changes. The
 * State setter records the previous and new values as style indexes. RunAnimation then starts a
 * UIView animation that sets the start color and resumes a display link, whose ticks run Animate
 * to blend the two colors by elapsed time. Cancel stops the ticking both on completion and when
 * the label leaves its superview, and SetColor applies each color on the main thread.
 */
using System;
using System.ComponentModel;
using UIKit;
using Xamarin.Essentials;
using FenvaRex.Mobile.iOS.Services;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using Foundation;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [Register("CiMarketPriceLabel")]
    [DesignTimeVisible(true)]
    public class CiMarketPriceLabel : CiLabel
    {
        /// <summary>
        /// Seconds. It is used both as the UIView animation length and as the divisor that turns
        /// elapsed time into a blend fraction.
        /// </summary>
        private const float AnimationDuration = 2.0f;
        private const float AnimationDelay = 1.0f;

        /// <summary>
        /// Style indexes that LabelStyleHelper.GetMarketColornameFromStyleIndex turns into colors.
        /// </summary>
        private int _finalColor;
        private int _startColor;

        private readonly LabelAnimationProvider.DisplayLinkWrapper _displayLink;
        private double _animationStartTime;
        private bool _animationInProgress;

        private UIColor _currentColor;

        #region Lifecycle

        public CiMarketPriceLabel() : base() { }

        public CiMarketPriceLabel(NSCoder coder) : base(coder) { }

        public CiMarketPriceLabel(CoreGraphics.CGRect frame) : base(frame) { }

        protected CiMarketPriceLabel(NSObjectFlag t) : base(t) { }

        protected internal CiMarketPriceLabel(IntPtr handle) : base(handle) { }

        #endregion

        #region Properties

        /// <summary>
        /// Only a real change is recorded: the old state becomes the start color and the new one
        /// the final color before the base class stores it.
        /// </summary>
        public override int State
        {
            set
            {
                if (value != State)
                {
                    _startColor = State;
                    _finalColor = value;
                    base.State = value;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stops the display link ticks before the label is detached.
        /// </summary>
        public override void RemoveFromSuperview()
        {
            Cancel();
            base.RemoveFromSuperview();
        }

        private void RunAnimation()
        {
            var startUIColor = LabelStyleHelper.GetMarketColornameFromStyleIndex(_startColor);

            // The blend's start time, in seconds since midnight UTC.
            _animationStartTime = DateTime.UtcNow.TimeOfDay.TotalSeconds;
            _animationInProgress = true;

            UIView.Animate(AnimationDuration, AnimationDelay, UIViewAnimationOptions.CurveEaseIn,
            () =>
            {
                SetColor(startUIColor);
                _displayLink.Resume();
            },
            () =>
            {
                // On completion the ticks stop and the final color is set outright.
                Cancel();
                State = _finalColor;
                SetColor(LabelStyleHelper.GetMarketColornameFromStyleIndex(_finalColor));
            });
        }

        private void Cancel()
        {
            _animationInProgress = false;
            _displayLink?.Pause();
        }

        private void Animate(object sender, double deltaTime)
        {
            var startUIColor = LabelStyleHelper.GetMarketColornameFromStyleIndex(_startColor);
            var finalUIColor = LabelStyleHelper.GetMarketColornameFromStyleIndex(_finalColor);

            if (_animationInProgress)
            {
                // The fraction of the duration that has elapsed. At 0.5 s in it is 0.25, so each
                // channel is 25% final and 75% start: a start red of 1.0 and a final red of 0.0
                // give 0.75.
                var currentColorState = (DateTime.UtcNow.TimeOfDay.TotalSeconds - _animationStartTime) /
                                        AnimationDuration;

                System.Diagnostics.Debug.WriteLine($"deltaTime: ${deltaTime}");
                finalUIColor.GetRGBA(out var finalRed, out var finalGreen, out var finalBlue, out _);
                startUIColor.GetRGBA(out var startRed, out var startGreen, out var startBlue, out _);
                var red = (finalRed * currentColorState) + (startRed * (1 - currentColorState));
                var green = (finalGreen * currentColorState) + (startGreen * (1 - currentColorState));
                var blue = (finalBlue * currentColorState) + (startBlue * (1 - currentColorState));
                // Alpha is fixed at 1 whatever the alpha of the two colors.
                UIColor tempColor = new UIColor((nfloat)red, (nfloat)green, (nfloat)blue, 1);
                SetColor(tempColor);

                // Ticks stop once the full duration has passed.
                if (_animationStartTime + AnimationDuration < DateTime.UtcNow.TimeOfDay.TotalSeconds)
                {
                    Cancel();
                }
            }
        }

        private void SetColor(UIColor color)
        {
            // Unchanged colors are skipped. _currentColor is updated inside the main-thread block,
            // so two calls made before that block runs both dispatch.
            if (_currentColor == null || !_currentColor.IsEqual(color))
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    _currentColor = color;
                    TextColor = _currentColor;
                });
            }
        }

        #endregion  
    }
}
