/*
 * Touch listener that forwards each touch event to a second view once. It then returns false, so
 * the touched view still handles the event.
 */
using Android.Views;
using Java.Lang;

namespace FenvaRex.Mobile.Droid.Listeners
{
    public class SynchronousTouchPasser : Object, View.IOnTouchListener
    {
        private readonly View _viewToPass;
        private long _prevEvent;

        public SynchronousTouchPasser(View toPass)
        {
            _viewToPass = toPass;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // An event with the same EventTime as the previous one is treated as a repeat and not
            // forwarded.
            if (e.EventTime != _prevEvent)
            {
                _viewToPass.OnTouchEvent(e);
            }

            _prevEvent = e.EventTime;
            return false;
        }
    }
}
