/*
 * Carries the new keyboard visibility raised by KeyboardStateService. It is fixed at construction.
 */
using System;

namespace FenvaRex.Mobile.Droid.Services.Ime
{
    public class KeyboardStateEventArgs : EventArgs
    {
        public KeyboardStateEventArgs(bool isVisible)
        {
            IsVisible = isVisible;
        }

        public bool IsVisible { get; }
    }
}
