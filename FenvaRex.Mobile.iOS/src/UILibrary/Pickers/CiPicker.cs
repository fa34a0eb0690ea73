using System;
using System.Drawing;
using FenvaRex.Mobile.Core.Schemes.Base;
using FenvaRex.Mobile.Core.Schemes.Pickers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary.Base.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary.Colors;
using FenvaRex.Mobile.iOS.UILibrary.Fonts;
using CoreGraphics;
using Foundation;
using MvvmCross;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.Pickers
{
    /// <summary>
    /// Picker.
    /// </summary>
    [Register(nameof(CiPicker))]
    // ReSharper disable once ClassNeverInstantiated.Global
    public class CiPicker : CiPickerBase<UIPickerView>
    {
        #region Constants
        private const int BorderWidth = 1;
        #endregion
        
        #region Fields
        private UIBarButtonItem _doneButton;
        private UIBarButtonItem _cancelButton;
        private UIToolbar _doneToolbar;
        private UIColor _borderColor;
        private UIColor _arrowDownColor;
        private UIColor _toolbarTintColor;
        private UIColor _doneButtonTintColor;
        private UIColor _cancelButtonTintColor;
        private UITapGestureRecognizer _openPickerTapGestureRecognizer;
        private UITapGestureRecognizer _closePickerTapGestureRecognizer;
        #endregion
        
        #region Class lifecycle
        /// <summary>
        /// Initialize a new instance of <see cref="CiPicker"/>.
        /// </summary>
        public CiPicker(RectangleF bounds)
            : base(bounds)
        {
        }
        
        /// <summary>
        /// Initialize a new instance of <see cref="CiPicker"/>.
        /// </summary>
        public CiPicker(IntPtr handle)
            : base(handle)
        {
        }

        /// <summary>
        /// Initialize a new instance of <see cref="CiPicker"/>.
        /// </summary>        
        public CiPicker()
        {            
        }
        #endregion
        
        #region Events
        /// <summary>
        /// OnPickerClosed.
        /// </summary>
        public event EventHandler OnPickerClosed;
        
        /// <summary>
        /// OnDone.
        /// </summary>
        public event EventHandler OnDone;
        
        /// <summary>
        /// OnCancel.
        /// </summary>
        public event EventHandler OnCancel;
        #endregion
        
        #region Properties
        /// <summary>
        /// PickerViewModel for this CiPicker.
        /// </summary>
        public MvxPickerViewModel PickerViewModel { get; private set; }
        
        /// <summary>
        /// Gets the picker text field.
        /// </summary>
        public UITextField TextField => PickerTextField;

        /// <summary>
        /// Gets the selected item label.
        /// </summary>
        public CiLabel SelectedTextLabel => SelectedItemLabel;

        /// <summary>
        /// Sets the color of the border.
        /// </summary>
        /// <value>The color of the border.</value>
        public UIColor BorderColor
        {
            set
            {
                _borderColor = value;
                Layer.BorderColor = value.CGColor;
            }
        }

        /// <summary>
        /// Sets the color of the arrow down.
        /// </summary>
        /// <value>The color of the arrow down.</value>
        public UIColor ArrowDownColor
        {
            set
            {
                _arrowDownColor = value;
                ArrowDownImageView.TintColor = value;
            }
        }        
        /// <summary>
        /// Sets the color of the toolbar tint.
        /// </summary>
        /// <value>The the color of the toolbar tint.</value>
        public UIColor ToolbarTintColor
        {
            set
            {
                _toolbarTintColor = value;
                _doneToolbar.BarTintColor = value;
            }
        }

        /// <summary>
        /// Sets the color of the done button tint.
        /// </summary>
        /// <value>The the color of the done button tint.</value>
        public UIColor DoneButtonTintColor
        {
            set
            {
                _doneButtonTintColor = value;
                _doneButton.TintColor = value;
            }
        }

        /// <summary>
        /// Sets the color of the cancel button tint.
        /// </summary>
        /// <value>The the color of the cancel button tint.</value>
        public UIColor CancelButtonTintColor
        {
            set
            {
                _cancelButtonTintColor = value;
                _cancelButton.TintColor = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance use default view.
        /// </summary>
        /// <value><c>true</c> if use default view; otherwise, <c>false</c>.</value>
        protected override bool UseDefaultView => false;
        #endregion
        
        #region Private methods
        /// <summary>
        /// Initializes the views.
        /// </summary>
        protected override void InitializeViews()
        {
            // The picker model wraps ModelPicker and is assigned as its Model, so rows come from
            // whatever is bound to PickerViewModel.
            PickerViewModel = new MvxPickerViewModel(ModelPicker);
            
            ModelPicker.Model = PickerViewModel;
            
            _doneButton = new UIBarButtonItem(R.String.PickerDoneText, UIBarButtonItemStyle.Done, OnDoneClick);
            _cancelButton = new UIBarButtonItem(R.String.PickerCancelText, UIBarButtonItemStyle.Done, OnCloseClick);
            
            // The toolbar is sized from Frame.Width when the views are built, so a later width
            // change does not resize it; 44 is the toolbar height in points.
            _doneToolbar = new UIToolbar(new CGRect(0, 0, Frame.Width, 44)) 
            {
                BarTintColor = UIColor.Black,
                BarStyle = UIBarStyle.Black,
                Translucent = true                
            };
            
            // Cancel sits left, Done right, with a flexible space pushing them to opposite edges.
            _doneToolbar.SetItems(new[]
            {
                _cancelButton,
                new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace),
                _doneButton
            }, true);
            
            // The picker replaces the keyboard as the text field's input view, and the toolbar
            // rides above it as the accessory view.
            PickerTextField.InputView = ModelPicker;
            PickerTextField.InputAccessoryView = _doneToolbar;
            
            // Exactly one of these two recognizers is attached to View at any time; OpenPicker and
            // ClosePicker swap them so a tap toggles the picker.
            _openPickerTapGestureRecognizer = new UITapGestureRecognizer(OpenPicker);            
            _closePickerTapGestureRecognizer = new UITapGestureRecognizer(ClosePicker);

            ApplyStyles();
        }

        /// <summary>
        /// Attaches the events.
        /// </summary>
        protected override void AttachEvents()
        {
            // Only the open recognizer is attached here, because the picker starts closed.
            View.AddGestureRecognizer(_openPickerTapGestureRecognizer);
        }

        /// <summary>
        /// Detaches the events.
        /// </summary>
        protected override void DetachEvents()
        {
            // Both recognizers are removed, so detaching while the picker is open leaves neither
            // on View.
            View.RemoveGestureRecognizer(_openPickerTapGestureRecognizer);
            View.RemoveGestureRecognizer(_closePickerTapGestureRecognizer);
        }

        protected override void ApplyStyles()
        {
            Layer.BorderWidth = BorderWidth;

            // The theme is read once per style pass, so a later change of active scheme needs
            // ApplyStyles to run again.
            var schemeBase = Mvx.IoCProvider.Resolve<IThemeRepository>().ActiveScheme;
            SetColorSchemeFrom(schemeBase);

            // Setting the tint to the field's own background color makes the text cursor blend in.
            PickerTextField.TintColor = PickerTextField.BackgroundColor;
            BackgroundColor = UIColor.Clear;
            PickerTextField.Font = CiFonts.GetCurrentFont(CiFontType.Body1);
            SelectedItemLabel.Font = CiFonts.GetCurrentFont(CiFontType.Body1);
            // These go through the property setters, which need _doneToolbar and both buttons, so
            // InitializeViews must run before ApplyStyles.
            ToolbarTintColor = schemeBase.ViewBackgroundColorMain.ToNativeColor();
            DoneButtonTintColor = schemeBase.ItemButtonsPrimary.ToNativeColor();
            CancelButtonTintColor = schemeBase.ItemButtonsPrimary.ToNativeColor();            
        }
        
        [Outlet]
        private UIImageView ArrowDownImageView { set; get; }
        
        [Outlet]
        private UIView ContainerView { set; get; }

        [Outlet]
        private UITextField PickerTextField { set; get; }

        [Outlet]
        private CiLabel SelectedItemLabel { set; get; }
        
        private void ReleaseDesignerOutlets()
        {
            if (ArrowDownImageView != null)
            {
                ArrowDownImageView.Dispose();
                ArrowDownImageView = null;
            }
            
            if (ContainerView != null)
            {
                ContainerView.Dispose();
                ContainerView = null;
            }
            
            if (PickerTextField != null)
            {
                PickerTextField.Dispose();
                PickerTextField = null;
            }            
            
            if (SelectedItemLabel != null)
            {
                SelectedItemLabel.Dispose();
                SelectedItemLabel = null;
            }
        }
        
        private void OpenPicker()
        {
            // Becoming first responder is what presents ModelPicker as the input view; the reload
            // then picks up items that changed while it was closed.
            PickerTextField.BecomeFirstResponder();
            
            ModelPicker.ReloadAllComponents();
            
            ModelPicker.Hidden = false;
            
            // Swap to the close recognizer so the next tap on the view dismisses rather than
            // reopens.
            View.RemoveGestureRecognizer(_openPickerTapGestureRecognizer);
            View.AddGestureRecognizer(_closePickerTapGestureRecognizer);
        }

        private void ClosePicker()
        {
            // Resigning first responder dismisses the input view; the recognizers are then swapped
            // back to the open state.
            PickerTextField.ResignFirstResponder();
             
            ModelPicker.Hidden = true;
            
            View.RemoveGestureRecognizer(_closePickerTapGestureRecognizer);
            View.AddGestureRecognizer(_openPickerTapGestureRecognizer);
        }
        
        /// <summary>
        /// The Done and Cancel handlers close the picker through ClosePicker, which resigns first
        /// responder and restores the open recognizer.
        /// </summary>
        private void OnDoneClick(object sender, EventArgs args)
        {
            ModelPicker.Hidden = true;
            ClosePicker();
            
            // The selection is committed before OnDone fires, so handlers see the new value.
            ValueSelected();
            
            OnDone?.Invoke(this, null);
        }
        
        private void OnCloseClick(object sender, EventArgs args)
        {
            ModelPicker.Hidden = true;
            ClosePicker();

            // Cancellation is handled before OnCancel fires.
            CloseForCanceled();

            OnCancel?.Invoke(this, null);
        }
        #endregion
    }
}
