/*
 * Turns the UIKit keyboard will-show, will-hide and will-change-frame notifications into three
 * .NET events. The constructor registers one observer for each with the default notification
 * center and keeps the tokens it returns. Each handler passes its notification and the matching
 * event to KeyboardToggle. KeyboardStateController resolves this type from the container and
 * subscribes to all three events. Because these are "will" notifications, subscribers get them
 * before the keyboard animation, which lets them animate along with it.
 */
using Foundation;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.Services.Keyboard
{
    public class KeyboardStateChangedDetector : IKeyboardStateChangedDetector
    {
        /// <summary>
        /// The token objects from AddObserver are the handles that NSNotificationCenter needs to
        /// remove these observers.
        /// </summary>
        private readonly NSObject _keyboardShowObserver;
        private readonly NSObject _keyboardHideObserver;
        private readonly NSObject _keyboardFrameChangedObserver;

        public KeyboardStateChangedDetector()
        {
            _keyboardShowObserver = NSNotificationCenter.DefaultCenter.AddObserver(
                UIKeyboard.WillShowNotification,
                OnKeyboardShown
            );

            _keyboardHideObserver = NSNotificationCenter.DefaultCenter.AddObserver(
                UIKeyboard.WillHideNotification,
                OnKeyboardHidden
            );

            _keyboardFrameChangedObserver = NSNotificationCenter.DefaultCenter.AddObserver(
                UIKeyboard.WillChangeFrameNotification,
                OnKeyboardFrameChanged
            );
        }

        public event EventHandler<KeyboardToggleEventArgs> KeyboardShown;
        public event EventHandler<KeyboardToggleEventArgs> KeyboardHidden;
        public event EventHandler<KeyboardToggleEventArgs> KeyboardFrameChanged;

        protected virtual void OnKeyboardHidden(NSNotification notification)
        {
            KeyboardToggle(notification, KeyboardHidden);
        }

        protected virtual void OnKeyboardShown(NSNotification notification)
        {
            KeyboardToggle(notification, KeyboardShown);
        }

        /// <summary>
        /// Frame change notifications take the same path as show and hide, and only the event
        /// raised differs.
        /// </summary>
        private void OnKeyboardFrameChanged(NSNotification notification)
        {
            KeyboardToggle(notification, KeyboardFrameChanged);
        }
    }
}
