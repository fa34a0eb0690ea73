/*
 * Carries the keyboard's bounds and the duration of its show or hide animation to event
 * subscribers.
 */
using System;
using System.Drawing;

namespace FenvaRex.Mobile.iOS.Services.Keyboard
{
    public class KeyboardToggleEventArgs : EventArgs
    {
        public KeyboardToggleEventArgs(RectangleF keyboardBounds, double keyboardAnimationDuration)
        {

        }
    }
}
