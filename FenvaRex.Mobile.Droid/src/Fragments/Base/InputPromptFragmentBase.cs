/*
 * Shows a dialog that slides in from the bottom and hides the bottom navigation bar, and puts its
 * edit field ready for typing. On each resume it registers a one-time layout listener on the
 * field, created once and then reused. After the next layout pass the listener focuses the field,
 * moves the cursor to the end, forces the soft keyboard open and removes itself. OnPause removes
 * the same listener in case it never fired. HideSoftKeyboard closes the keyboard and clears focus,
 * and it is reachable from the two message observers added to the base observer list.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Services.Navigation;
using FenvaRex.Mobile.Core.ViewModels.Dialogs;
using FenvaRex.Mobile.Core.ViewModels.Shell;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Messenger.Observers.Shell;
using MvvmCross.Platforms.Android.Views.AppCompat;

namespace FenvaRex.Mobile.Droid.Fragments.Base
{
    public abstract class InputPromptFragmentBase<TViewModel, TParameter, TResult> : FadeInOutAlphaFragment<TViewModel>,
                                                                                     IInputPromptFragmentBase
        where TViewModel : InputPromptViewModel<TParameter, TResult>
        where TParameter : IResultParameter<TResult>
    {
        /// <summary>
        /// Created on the first resume that has a non-null EditField and reused after that, so
        /// OnPause can remove exactly the instance that OnResume added.
        /// </summary>
        private EditFieldGlobalListener _editFieldGlobalListener;

        protected abstract EditText EditField { get; }

        public override bool ShouldShowKeyboardOnStart => true;

        protected override int WindowAnimationsStyle => Resource.Style.WindowAnimationsSlideInFromBottom;

        protected override int DialogStyle => Resource.Style.Animated_Dialog_NoBorder;

        protected override bool ShouldShowBottomNavigationBar => false;

        public override void OnResume()
        {
            base.OnResume();

            if (EditField == null)
            {
                return;
            }

            _editFieldGlobalListener ??= new EditFieldGlobalListener(EditField);
            // Waiting for a layout pass means the field is attached and measured before it asks
            // for focus; registering again on every resume makes the prompt reopen the keyboard
            // after the app returns.
            EditField.ViewTreeObserver.AddOnGlobalLayoutListener(_editFieldGlobalListener);
        }

        public override void OnPause()
        {
            base.OnPause();

            // EditField is null-checked here as it is in OnResume, so a subclass may return
            // null for it.
            EditField?.ViewTreeObserver.RemoveOnGlobalLayoutListener(_editFieldGlobalListener);
        }

        public void HideSoftKeyboard()
        {
            // Only acts when the field has focus. The keyboard is hidden through the field's
            // window token, then focus is cleared so it is not left on the field.
            if (EditField?.HasFocus ?? false)
            {
                Context.GetInputMethodManager()?
                       .HideSoftInputFromWindow(EditField.WindowToken, 0); // No flags

                EditField?.ClearFocus();
            }
        }

        protected override IEnumerable<IMessageObserver> GetObservers()
        {
            foreach (var observer in base.GetObservers())
            {
                yield return observer;
            }

            yield return new HideKeyboardOnLoggedOutMessageObserver(this);
            yield return new HideKeyboardOnRequestMessageObserver(this);
        }

        private class EditFieldGlobalListener : Java.Lang.Object,
                                                ViewTreeObserver.IOnGlobalLayoutListener
        {
            /// <summary>
            /// Weak so the listener, which the view tree holds, does not keep the EditText alive.
            /// If the field has been collected, OnGlobalLayout does nothing and the listener stays
            /// registered until OnPause removes it.
            /// </summary>
            private readonly WeakReference<EditText> _editTextWeakReference;

            public EditFieldGlobalListener(EditText editText)
            {
                _editTextWeakReference = new WeakReference<EditText>(editText);
            }

            public void OnGlobalLayout()
            {
                if (_editTextWeakReference.TryGetTarget(out var editText))
                {
                    editText.RequestFocus();

                    // Puts the cursor after the existing text, e.g. "abc" gives selection 3;
                    // whitespace-only text such as "  " is skipped.
                    if (!string.IsNullOrWhiteSpace(editText.Text))
                    {
                        editText.SetSelection(editText.Text.Length);
                    }

                    // Forced keeps the keyboard up until it is closed explicitly, as
                    // HideSoftKeyboard does.
                    editText.Context.GetInputMethodManager().ShowSoftInput(editText, ShowFlags.Forced);

                    // Removing itself makes the focus and keyboard step run once per registration
                    // instead of on every later layout.
                    editText.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
                }
            }
        }
    }
}
