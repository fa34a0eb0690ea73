/*
 * Gesture recognizer delegate whose only member is a public field holding a recognizer.
 */
namespace FenvaRex.Mobile.iOS.Delegates.Gestures
{
    using UIKit;

    public class SwipeHelperGestureDelegate : UIGestureRecognizerDelegate
    {
        public UIGestureRecognizer _currentlyReceivingTouch;
    }
}
