/*
 * Disposable service raising an event when the keyboard state changes.
 */
using System;

namespace FenvaRex.Mobile.Droid.Services.Ime
{
    public interface IKeyboardStateService: IDisposable
    {
        event EventHandler<KeyboardStateEventArgs> KeyboardStateChanged;
    }
}
