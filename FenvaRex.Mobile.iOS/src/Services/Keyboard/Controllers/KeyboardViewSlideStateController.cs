/*
 * Slides a view controller's root view up by the full keyboard height when the keyboard shows, and
 * back to Y 0 when it hides. Both moves are animated with the event's duration, set X to 0 and
 * keep the view's size.
 */
using System;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Base;
using CoreAnimation;
using CoreFoundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Services.Keyboard.Controllers
{
    public sealed class KeyboardViewSlideStateController : KeyboardStateController
    {
        private readonly UIView _view;
        
        public KeyboardViewSlideStateController(Func<UIViewController> viewProvider)
        {
            // The provider is called once; its root view is the only view moved.
            _view = viewProvider().View;
        }

        protected override void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            UIView.Animate(e.AnimationDuration, () =>
            {
                var frame = _view.Frame;
                _view.Frame = new CoreGraphics.CGRect(0, 0, frame.Width, frame.Height);
            });
        }

        protected override void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            UIView.Animate(e.AnimationDuration, () =>
            {
                var frame = _view.Frame;
                // A keyboard 291 points high gives Y -291. The height comes from the event, not
                // the current Y, so repeated show events do not add up.
                _view.Frame = new CoreGraphics.CGRect(0, -e.KeyboardFrame.Height, frame.Width, frame.Height);
            });
        }
    }
}
