/*
 * Base for picker controls. Each constructor adds a disabled text field that fills the view and
 * shows the chosen value. Each time the view joins a window, the subclass's CreatePickerView
 * builds a new picker, ApplyStyles runs, the picker is added centred, and then AttachEvents runs.
 * Leaving the window calls DetachEvents.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using System;
using System.Drawing;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Utilities;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.Pickers
{
    public abstract class CiPickerBase<TPicker> : UIView
        where TPicker : UIView
    {
        private CiSimpleTextField _selectedItemTextField;

        public SimpleTextFieldStyle SelectedItemTextFieldStyle
        {
            // Write-only. It needs the text field made in Initialize, so it works straight after
            // construction.
            set => _selectedItemTextField.ApplyStyle(value);
        }

        /// <summary>
        /// Null until the view first enters a window, and replaced with a new instance on every
        /// later attach.
        /// </summary>
        public TPicker PickerView { get; private set; }

        public string SelectedItemDisplayValue
        {
            set => _selectedItemTextField.Text = value;
        }

        protected virtual bool UseDefaultView => true;

        protected abstract TPicker CreatePickerView();

        #region Constructors

        protected CiPickerBase(RectangleF bounds) : base(bounds)
        {
            Initialize();
        }

        protected CiPickerBase(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        protected CiPickerBase()
        {
            Initialize();
        }

        #endregion Constructors

        #region Overrides of UIView

        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);

            if (window != null)
            {
                InitializeViews();
                AttachEvents();
            }
            else
            {
                DetachEvents();
            }
        }

        #endregion Overrides of UIView

        #region Events

        protected virtual void AttachEvents()
        {
        }

        protected virtual void DetachEvents()
        {
        }

        #endregion Events

        #region Methods

        protected virtual void InitializeViews()
        {
            // When a subclass returns false for UseDefaultView, no picker is built here and
            // PickerView keeps its previous value.
            if (UseDefaultView == true)
            {
                // Takes the picker from an earlier attach out of the view before building its
                // replacement, so repeated attaches do not stack wheels.
                PickerView?.RemoveFromSuperview();
                PickerView = CreatePickerView();

                ApplyStyles();

                this.AddSubviewAndCenter(PickerView);

                PickerView.AddConstraints(TranspositionConstraints.FixedWidth().FixedHeight().BindToCenterOfParent());
            }
        }

        protected void LoadViewFromXib<TViewType>()
        {
        }

        protected virtual void ApplyStyles()
        {
        }

        protected void HideCursorOnExpiryTextField()
        {
            // Replaces the shown text with a single space.
            SelectedItemDisplayValue = " ";
        }

        private void Initialize()
        {
            _selectedItemTextField = new CiSimpleTextField
            {
                Enabled = false
            };

            this.AddSubviewWithAutoConstraintsToBounds(_selectedItemTextField);

            // Every control event on the field runs the accessory and interaction setup below
            // again.
            _selectedItemTextField.AddTarget(ExpiryDateTextFieldOnAllEvents, UIControlEvent.AllEvents);
            _selectedItemTextField.BecomeFirstResponder();
        }

        #endregion Methods

        #region Event Handlers/Watchers

        private void ExpiryDateTextFieldOnAllEvents(object sender, EventArgs e)
        {
            CiSimpleTextField customTextField = sender as CiSimpleTextField;

            // Events that arrive before the first window attach, while PickerView is still null,
            // are ignored.
            if (customTextField == null || PickerView == null)
            {
                return;
            }

            UIView inputView = customTextField.InputView as UIView;

            customTextField.InputAccessoryView = this.CreateKeyboardToolbar();

            // The picker takes touches only while the field has an input view.
            PickerView.UserInteractionEnabled = inputView != null;
        }

        #endregion Event Handlers/Watchers
    }
}
