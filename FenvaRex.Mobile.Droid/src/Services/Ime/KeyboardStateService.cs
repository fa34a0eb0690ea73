/*
 * Watches the current base activity's root view and raises KeyboardStateChanged when the soft
 * keyboard's visibility changes. The root view and its ViewTreeObserver are captured once in the
 * constructor. If there is no root, subscribing and unsubscribing do nothing. The global layout
 * listener is attached on the first subscription and detached when the count drops back to zero.
 * Each layout pass compares the IME visibility in the root window insets with the last known value
 * and raises the event only on a change.
 */
using System;
using AndroidX.Core.View;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;
using SOLRIRO.FenvaRex.Common;
using Microsoft.Maui.ApplicationModel;
using Android.Views;

namespace FenvaRex.Mobile.Droid.Services.Ime
{
    [ManualIoCRegistration]
    public sealed class KeyboardStateService : IKeyboardStateService, IDisposable
    {
        private readonly object _lock = new();

        private EventHandler<KeyboardStateEventArgs> _keyboardStateChanged;

        /// <summary>
        /// Counts subscriptions so the layout listener is attached only once. It is clamped at zero
        /// when removes outnumber adds.
        /// </summary>
        private int _subsCount = 0;
        /// <summary>
        /// Starts false, so a keyboard already open at the first layout pass raises a visible
        /// event.
        /// </summary>
        private bool _keyboardIsVisible;
        private ViewTreeObserver _rootViewTreeObserver;
        private View _rootView;

        public KeyboardStateService()
        {
            var activity = Platform.CurrentActivity.GetBaseActivity();
            _rootView = activity?.Root;

            _rootViewTreeObserver = _rootView?.ViewTreeObserver;
        }

        public event EventHandler<KeyboardStateEventArgs> KeyboardStateChanged
        {
            add
            {
                lock (_lock)
                {
                    if (_rootViewTreeObserver == null) return;

                    _keyboardStateChanged += value;

                    if (_subsCount == 0)
                    {
                        _rootViewTreeObserver.GlobalLayout += ViewTreeObserverOnGlobalLayout;
                    }

                    _subsCount++;
                }
            }
            remove
            {
                lock (_lock)
                {
                    if (_rootViewTreeObserver == null) return;

                    _keyboardStateChanged -= value;

                    _subsCount--;

                    if (_subsCount < 0)
                    {
                        _subsCount = 0;
                    }

                    if (_subsCount == 0)
                    {
                        _rootViewTreeObserver.GlobalLayout -= ViewTreeObserverOnGlobalLayout;
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the layout listener whatever the subscriber count and drops all handlers.
        /// </summary>
        public void Dispose()
        {
            if (_rootViewTreeObserver != null)
            {
                _rootViewTreeObserver.GlobalLayout -= ViewTreeObserverOnGlobalLayout;
            }

            _keyboardStateChanged = null;
            _rootViewTreeObserver = null;
            _rootView = null;
        }

        private void ViewTreeObserverOnGlobalLayout(object sender, EventArgs e)
        {
            // Runs on every global layout pass without taking the lock. The equality check below
            // turns repeated passes into a single event per change.
            var rootWindowInsets = ViewCompat.GetRootWindowInsets(_rootView);
            bool isVisible = rootWindowInsets.IsVisible(WindowInsetsCompat.Type.Ime());

            if (isVisible == _keyboardIsVisible)
            {
                return;
            }

            _keyboardIsVisible = isVisible;
            _keyboardStateChanged?.Invoke(this, new KeyboardStateEventArgs(_keyboardIsVisible));
        }
    }
}
