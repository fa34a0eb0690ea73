/*
 * Base for the keyboard controllers: the constructor resolves the keyboard state detector from the
 * MvvmCross container, StartObservingKeyboardStateChanged attaches three virtual handlers to its
 * events and StopObservingKeyboardStateChanged detaches them. IsKeyboardVisible is set only by the
 * base shown and hidden handlers, so an override that does not call base leaves it unchanged.
 */
using Foundation;
using SOLRIRO.FenvaRex.Common;
using MvvmCross;
using FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Base;
using Microsoft.Extensions.Logging;

namespace FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Base
{
    public abstract class KeyboardStateController : IKeyboardStateController
    {
        /// <summary>
        /// Resolved during construction, so the detector must be registered in the container before
        /// any subclass is created.
        /// </summary>
        private readonly IKeyboardStateChangedDetector _keyboardStateChangedDetector;

        /// <summary>
        /// Guards both methods so that a second start does not attach every handler again, which
        /// would make each handler run twice per event, and so that a stop without a start does
        /// nothing.
        /// </summary>
        private bool _isInObservingState;

        protected KeyboardStateController()
        {
            _keyboardStateChangedDetector = Mvx.Resolve<IKeyboardStateChangedDetector>();
        }

        public bool IsKeyboardVisible { get; private set; }

        public void StopObservingKeyboardStateChanged()
        {
            if (!_isInObservingState)
                return;
            _isInObservingState = false;

            _keyboardStateChangedDetector.KeyboardShown -= OnKeyboardShown;
            _keyboardStateChangedDetector.KeyboardHidden -= OnKeyboardHidden;
            _keyboardStateChangedDetector.KeyboardFrameChanged -= OnKeyboardFrameChanged;
        }

        public void StartObservingKeyboardStateChanged()
        {
            if (_isInObservingState)
                return;

            _isInObservingState = true;

            _keyboardStateChangedDetector.KeyboardShown += OnKeyboardShown;
            _keyboardStateChangedDetector.KeyboardHidden += OnKeyboardHidden;
            _keyboardStateChangedDetector.KeyboardFrameChanged += OnKeyboardFrameChanged;
        }

        protected virtual void OnKeyboardHidden(object sender, KeyboardToggleEventArgs e)
        {
            IsKeyboardVisible = false;
        }

        protected virtual void OnKeyboardShown(object sender, KeyboardToggleEventArgs e)
        {
            IsKeyboardVisible = true;
        }

        /// <summary>
        /// Empty by default; subclasses override it when a frame change needs handling.
        /// </summary>
        protected virtual void OnKeyboardFrameChanged(object sender, KeyboardToggleEventArgs e)
        {
        }
    }
}
