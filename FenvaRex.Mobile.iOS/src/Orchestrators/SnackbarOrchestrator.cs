/*
 * Shows and hides one shared snackbar container on the key window. Every show and hide goes
 * through a one-slot semaphore. ShowSnackbar takes the slot, creates the container on first use
 * and attaches it with its dismiss gesture. It then either slides the container up or, if one is
 * already showing, swaps the text in place. The slot stays held until the container calls the
 * release action it was given. HideSnackbar takes the slot, slides the container below the window,
 * drops the gesture and releases. Refresh reapplies the constraints without animation.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using FenvaRex.Mobile.Core.Enums.UILibrary;
using FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.GestureRecognizers;
using FenvaRex.Mobile.iOS.Managers.Interfaces;
using FenvaRex.Mobile.iOS.PlatformUtils;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross;
using UIKit;

namespace FenvaRex.Mobile.iOS.Orchestrators
{
    public static class SnackbarOrchestrator
    {
        #region Backing Fields

        /// <summary>
        /// Used both for the container's style and for its resting position: the centre goes at
        /// window height minus 50 / 2, which is 25 points above the window's bottom edge.
        /// </summary>
        private const int DefaultUnconcealableHeight = 50;
        /// <summary>
        /// Only one count is available, so a show or hide waits until the previous one has
        /// released. A show keeps the count until the container invokes its completion.
        /// </summary>
        private static readonly SemaphoreSlim SemaphoreSlim = new SemaphoreSlim(1, 1);
        private static CiSnackbarContainer _snackbarContainer;
        private static TouchSnackbarDismissGestureRecognizer _gestureRecognizer;

        #endregion

        #region Properties

        /// <summary>
        /// Read again on every use, so the container follows whichever window is key at that
        /// moment.
        /// </summary>
        private static UIWindow KeyWindow => UIApplication.SharedApplication.KeyWindow;

        #endregion

        /// <summary>
        /// Callers cannot await this. It returns at the first await whenever another show or hide
        /// still holds the slot.
        /// </summary>
        public static async void ShowSnackbar(ISnackbarPayload snackbarPayload)
        {
            await SemaphoreSlim.WaitAsync();

            CreateSnackbarContainerIfNeeded();
            AttachSnackbarContainerToKeyWindowIfNeeded();

            // Releasing the semaphone will be done by element specified in `WaitUntilSnackbarIsUnconcealedOrExpired`
            var releaseSemaphore = new Action(() => SemaphoreSlim.Release());

            // Any status other than Displaying takes the slide-in path. A snackbar already on
            // screen only has its content swapped.
            if (_snackbarContainer.SnackbarStatus != SnackbarStatus.Displaying)
            {
                AnimateDisplayingSnackbar(snackbarPayload, releaseSemaphore);
            }
            else
            {
                AnimateHidingAndDisplayingSnackbar(snackbarPayload, releaseSemaphore);
            }

            _snackbarContainer.BringToFront();
        }

        public static async void HideSnackbar()
        {
            await SemaphoreSlim.WaitAsync();

            // If no container was ever created, or it is already NotDisplayed, the slot is given
            // back at once with no animation.
            if (_snackbarContainer != null && _snackbarContainer.SnackbarStatus != SnackbarStatus.NotDisplayed)
            {
                UIView.Animate(
                    UIConstants.QUARTZCORE_FADE_ANIMATION_DURATION,
                    () =>
                    {
                        _snackbarContainer.SnackbarStatus = SnackbarStatus.NotDisplayed;
                        // Moves the centre a full container height below the window's bottom edge,
                        // so the container is off screen.
                        _snackbarContainer.Center = _snackbarContainer.Center.WithY(KeyWindow.Frame.Height + _snackbarContainer.Frame.Height);
                    },
                    () =>
                    {
                        KeyWindow.RemoveGestureRecognizer(_gestureRecognizer);
                        // Clearing the field makes the next attach create a new recognizer and add
                        // it to the window.
                        _gestureRecognizer = null;

                        // Releasing only in the completion stops a following show from starting
                        // while the slide-out is still running.
                        SemaphoreSlim.Release();
                    });
            }
            else
            {
                SemaphoreSlim.Release();
            }
        }

        public static void Refresh()
        {
            // Does nothing before the first ShowSnackbar has created the container.
            if (_snackbarContainer != null)
            {
                RefreshSnackbarConstraints(false);
            }
        }

        #region Backing Methods

        private static void CreateSnackbarContainerIfNeeded()
        {
            // The container is created once and reused for every later snackbar.
            if (_snackbarContainer != null)
            {
                return;
            }

            var functionalityService = Mvx.Resolve<IFunctionalityService>();

            // The flag comes from IFunctionalityService, resolved through MvvmCross on the first
            // show. MaxCharacterCount 1600 is replaced by RefreshSnackbarConstraints before
            // anything is displayed.
            _snackbarContainer = new CiSnackbarContainer(functionalityService.IsLivePricesEnabled())
            {
                MaxCharacterCount = 1600
            };

            _snackbarContainer.ToStyle(CiSnackbarContainerStyle.ErrorSnackbarsUnConcealableHeight(DefaultUnconcealableHeight));
        }

        private static void AttachSnackbarContainerToKeyWindowIfNeeded()
        {
            // Re-adds the container whenever it is not the window's topmost subview or the dismiss
            // gesture is missing, so it is reattached after something else covers it.
            if (KeyWindow.Subviews[^1] != _snackbarContainer || _gestureRecognizer == null)
            {
                KeyWindow.AddSubview(_snackbarContainer);

                KeyWindow.SendSubviewToBack(_snackbarContainer);
                _snackbarContainer.BringToFront();

                if (_gestureRecognizer == null)
                {
                    // An existing recognizer is reused, but it is added to the window again
                    // whenever this branch runs.
                    _gestureRecognizer = new TouchSnackbarDismissGestureRecognizer(_snackbarContainer);
                }
                KeyWindow.AddGestureRecognizer(_gestureRecognizer);
            }
        }

        /// <summary>
        /// Used when a snackbar is already displayed. It updates the text and redoes the
        /// constraints with a delayed animation, without sliding. The container then decides when
        /// to call onCompletion.
        /// </summary>
        private static void AnimateHidingAndDisplayingSnackbar(ISnackbarPayload snackbarPayload, Action onCompletion)
        {
            _snackbarContainer.UpdateLabels(snackbarPayload);

            RefreshSnackbarConstraints(true);

            _snackbarContainer.WaitUntilSnackbarIsUnconcealedOrExpired(onCompletion);
        }

        private static void AnimateDisplayingSnackbar(ISnackbarPayload snackbarPayload, Action onCompletion)
        {
            _snackbarContainer.UpdateLabels(snackbarPayload);

            RefreshSnackbarConstraints(false);

            // Slides the container to its resting centre, window height minus 25.
            UIView.Animate(
                UIConstants.QUARTZCORE_ANIMATION_DURATION,
                animation: () => _snackbarContainer.Center = _snackbarContainer.Center.WithY(KeyWindow.Frame.Height - DefaultUnconcealableHeight / 2),
                completion: () =>
                {
                    // The status becomes Displaying only after the slide finishes. The slot is
                    // still held until the container calls onCompletion.
                    _snackbarContainer.SnackbarStatus = SnackbarStatus.Displaying;

                    _snackbarContainer.WaitUntilSnackbarIsUnconcealedOrExpired(onCompletion);
                });
        }

        private static void RefreshSnackbarConstraints(bool animate)
        {
            // The limit scales with screen width. A 375-point wide frame gives 375 / 5 × 2.9 =
            // 217.5, rounded up to 218.
            _snackbarContainer.MaxCharacterCount = (int)Math.Ceiling(
                UIScreen.MainScreen.ApplicationFrame.Width / 5 * 2.9f);

            if (animate)
            {
                // Uses the fade duration with a delay of 0.5 seconds before the animation begins.
                UIView.Animate(
                    UIConstants.QUARTZCORE_FADE_ANIMATION_DURATION,
                    0.5,
                    UIViewAnimationOptions.CurveEaseInOut,
                    animation: () =>
                    {
                        // Calling LayoutIfNeeded inside the animation block is what animates the
                        // constraint change.
                        _snackbarContainer.RedoConstraints();

                        KeyWindow.UpdateConstraints();
                        KeyWindow.LayoutIfNeeded();
                    },
                    null);
            }
            else
            {
                // Without LayoutIfNeeded, the new constraints take effect on the window's next
                // layout pass.
                _snackbarContainer.RedoConstraints();

                KeyWindow.UpdateConstraints();
            }
        }

        #endregion
    }
}
