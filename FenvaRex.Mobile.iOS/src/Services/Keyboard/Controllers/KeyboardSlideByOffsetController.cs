/*
 * Moves one view between a fixed Y for the shown keyboard and Y 0 for the hidden one. Both moves
 * are animated with the event's duration, set X to 0 and keep width and height.
 */
using UIKit;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Base;

namespace FenvaRex.Mobile.iOS.Services.Keyboard.Controllers
{
    public class KeyboardSlideByOffsetController : KeyboardStateController
    {
        private readonly UIView _viewToSlide;
        /// <summary>
        /// The Y to use while the keyboard is shown. The view's current Y is replaced by it, not
        /// shifted by it.
        /// </summary>
        private readonly float _offset;

        public KeyboardSlideByOffsetController(UIView viewToSlide, float offset)
        {
            _viewToSlide = viewToSlide;
            _offset = offset;
        }

        protected override void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            UIView.Animate(e.AnimationDuration, () =>
            {
                var frame = _viewToSlide.Frame;
                // Goes back to 0 from any starting Y.
                var destination = new CoreGraphics.CGRect(0, 0.0f, frame.Width,
                    frame.Height);
                _viewToSlide.Frame = destination;
            });
        }

        protected override void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            UIView.Animate(e.AnimationDuration, () =>
            {
                var frame = _viewToSlide.Frame;
                // An offset of -120 puts the view's top at -120 on every show, so repeated show
                // events do not add up.
                var destination = new CoreGraphics.CGRect(0, _offset, frame.Width, frame.Height);
                _viewToSlide.Frame = destination;
            });
        }
    }
}
