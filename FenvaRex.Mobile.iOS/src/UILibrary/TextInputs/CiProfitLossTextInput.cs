/*
 * Profit-and-loss entry view loaded from a nib. Outlets connect it to three decimal inputs (price,
 * pips or points, profit-loss) and a message label. Selected decides which field is focused and
 * tints the price input with theme colours built on DefaultTextInputScheme, and the first attach
 * to a window can also request focus. As an IMessagePresenter it shows errors by recolouring the
 * label and underlining every input in the theme's validation colour, and it clears them back to
 * the defaults. Theme colours come from an IThemeRepository resolved through MvvmCross on each
 * use.
 */
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.iOS.EventHandling.EventArgs.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.Utilities;
using System;
using System.ComponentModel;
using System.Drawing;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Helpers.UILibrary;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Schemes.TextInput;
using FenvaRex.Mobile.Core.Services.Factories.PriceBridging;
using FenvaRex.Mobile.iOS.Styles.Themes.Default;
using Foundation;
using MvvmCross;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.TextInputs
{
    [Register(nameof(CiProfitLossTextInput))]
    [DesignTimeVisible(true)]
    public class CiProfitLossTextInput : UIView, IMessagePresenter
    {
        /// <summary>
        /// Loaded once by the static constructor from the main bundle, using the class name as the
        /// nib name.
        /// </summary>
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(nameof(CiProfitLossTextInput));
        /// <summary>
        /// Null until Selected is first set; the only assignment shown makes it the price input.
        /// </summary>
        private CiDecimalTextInput _selectedField;
        private bool _selected;
        public event EventHandler LayoutChanged;
        /// <summary>
        /// Set on the first window attach, so the focus logic in WillMoveToWindow runs once per
        /// instance.
        /// </summary>
        private bool _openedOnce = false;

        public CiDecimalTextInput PriceTextInput { get; private set; }
        public CiDecimalTextInput PipsOrPointsTextInput { get; private set; }
        public CiDecimalTextInput PnLTextInput { get; private set; }
        public bool FocusOnFirstOpening { set { _shouldFocusOnFirstOpening = value; } }
        public bool IgnoreRequestForFocus { set { _ignoreRequestForFocus = value; } }

        private bool _shouldFocusOnFirstOpening;
        private bool _ignoreRequestForFocus;
        /// <summary>
        /// Setting either value with no field selected yet makes the price input the selected field.
        /// Setting false before any field was ever selected leaves the price input selected but not opened.
        /// </summary>
        public bool Selected
        {
            set
            {
                _selected = value;

                if (_selectedField == null)
                {
                    _selectedField = PriceTextInput;
                    _selectedField.ShouldFocusAndOpen = _selected;
                }
                else
                {
                    _selectedField.ShouldFocusAndOpen = _selected;
                }

                // Resolved from the MvvmCross container on every set, and the theme is loaded
                // again for each colour.
                var themeRepository = Mvx.IoCProvider.Resolve<IThemeRepository>();

                // When selected, the default scheme gets the theme's selected tint, selected
                // underline, selected utilities and selected placeholder colours. When not
                // selected, the default scheme is used unchanged.
                var scheme = _selected == true
                    ? TextInputScheme.GetBuilder(this.DefaultTextInputScheme)
                        .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputSelectedTintColor, nameof(TextInputScheme.TintColor))
                        .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputSelectedUnderlineColor, nameof(TextInputScheme.SelectedUnderlineColor))
                        .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputSelectedUtilitiesColor, nameof(TextInputScheme.SelectedUtilitiesColor))
                        .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputSelectedPlaceholderText, nameof(TextInputScheme.SelectedPlaceholderTextColor)).Build()
                    :
                        DefaultTextInputScheme;

                // Only the price input is restyled, whichever field is selected, and the selected
                // field's own Selected flag is passed along.
                PriceTextInput.ApplyScheme(scheme, _selectedField.Selected);
            }
        }

        /// <summary>
        /// Built from the selected field's current scheme, or its default style when none was
        /// applied; the price input is used when no field is selected yet.
        /// </summary>
        private TextInputScheme DefaultTextInputScheme
        {
            get
            {
                var themeRepository = Mvx.IoCProvider.Resolve<IThemeRepository>();

                // Both underline colours get the same theme colour, so default inputs look the
                // same selected or not. A new scheme is built on every read.
                return TextInputScheme.GetBuilder((this._selectedField ?? PriceTextInput).CurrentTextInputScheme ?? (this._selectedField ?? PriceTextInput).DefaultStyle)
                    .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputTintColor, nameof(TextInputScheme.TintColor))
                    .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputsUnderlineColor, nameof(TextInputScheme.SelectedUnderlineColor))
                    .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputsUnderlineColor, nameof(TextInputScheme.UnselectedUnderlineColor))
                    .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputSelectedUtilitiesColor, nameof(TextInputScheme.SelectedUtilitiesColor))
                    .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputsUnselectedUtilitiesColor, nameof(TextInputScheme.UnselectedUtilitiesColor))
                    .Build();
            }
        }

        #region Constructors

        public CiProfitLossTextInput(RectangleF bounds) : base(bounds)
        {
        }
        public CiProfitLossTextInput(IntPtr handle) : base(handle)
        {
        }

        #endregion Constructors

        #region Events

        #region Overrides of UIView

        public override void WillMoveToWindow(UIWindow window)
        {
            base.WillMoveToWindow(window);

            // Runs once, and only when the view is added to a window, not on removal (window is
            // null).
            if (_openedOnce == true || window == null)
            {
                return;
            }

            // Focus is requested only when it was asked for and not suppressed, and only on the
            // selected field, which is null unless Selected was set before this attach.
            if (_shouldFocusOnFirstOpening == true && _ignoreRequestForFocus == false)
            {
                _selectedField?.RequestFocus();
            }

            _openedOnce = true;

            // Applies the stored Selected value to the selected field again once the view is on
            // screen.
            if (_selectedField != null)
                _selectedField.ShouldFocusAndOpen = _selected;
        }

        #endregion Overrides of UIView

        public void ShowError(string error)
        {
            var themeRepository = Mvx.IoCProvider.Resolve<IThemeRepository>();

            UIColor errorColor = themeRepository.LoadUIView().Resources.StyleScheme.ValidationFailedTintColor;

            // Null, empty or whitespace text clears the error. The label returns to its default
            // colour, text and font. The price input keeps the theme's selected and normal
            // underline colours, and the other two inputs get the plain default scheme.
            if (string.IsNullOrWhiteSpace(error) == true)
            {
                ErrorLabel.UpdateTextColor(TextInputStyle.LabelDefault.TextColor);
                ErrorLabel.UpdateText(TextInputStyle.LabelDefault.Text);
                ErrorLabel.UpdateFont(TextInputStyle.LabelDefault.Font);

                PriceTextInput.ApplyScheme(TextInputScheme.GetBuilder(DefaultTextInputScheme)
                    .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputSelectedUnderlineColor, nameof(TextInputStyle.SelectedUnderlineColor))
                    .AppendColor(themeRepository.LoadUIView().Resources.StyleScheme.TextInputsUnderlineColor, nameof(TextInputStyle.UnselectedUnderlineColor))
                    .Build());

                PipsOrPointsTextInput.ApplyScheme(DefaultTextInputScheme);
                PnLTextInput.ApplyScheme(DefaultTextInputScheme);
            }
            else
            {
                // Otherwise the label shows the message in the validation colour at OpenSans
                // Regular 13. All three inputs get that colour for both selected and unselected
                // underlines.
                ErrorLabel.UpdateTextColor(errorColor);
                ErrorLabel.UpdateText(error);
                ErrorLabel.UpdateFont(UIFonts.PrimitiveFonts.OpenSansStyles.OpenSansRegular.FontWithSize(13));

                PriceTextInput.ApplyScheme(TextInputScheme.GetBuilder(DefaultTextInputScheme)
                    .AppendColor(errorColor, nameof(TextInputStyle.SelectedUnderlineColor))
                    .AppendColor(errorColor, nameof(TextInputStyle.UnselectedUnderlineColor))
                    .Build());

                PipsOrPointsTextInput.ApplyScheme(TextInputScheme.GetBuilder(DefaultTextInputScheme)
                    .AppendColor(errorColor, nameof(TextInputStyle.SelectedUnderlineColor))
                    .AppendColor(errorColor, nameof(TextInputStyle.UnselectedUnderlineColor))
                    .Build());

                PnLTextInput.ApplyScheme(TextInputScheme.GetBuilder(DefaultTextInputScheme)
                    .AppendColor(errorColor, nameof(TextInputStyle.SelectedUnderlineColor))
                    .AppendColor(errorColor, nameof(TextInputStyle.UnselectedUnderlineColor))
                    .Build());
            }
        }

        public void ShowHint(string hint)
        {
            // Only the text changes. Colour and font stay as the last ShowError left them, so a
            // hint after an error keeps the error colour.
            ErrorLabel.UpdateText(hint);
        }

        #region Overrides of UIView

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            // Clips subviews and sublayers to the bounds on each layout pass.
            Layer.MasksToBounds = true;
        }

        /// <summary>
        /// Raises LayoutChanged first, then runs the nib binding again through SetNewStyle.
        /// </summary>
        protected virtual void OnLayoutChanged()
        {
            LayoutChanged?.Invoke(this, EventArgs.Empty);

            SetNewStyle(null, null);
        }

        #endregion Overrides of UIView

        private void XibLoad()
        {
            // Passes this view, the label and the three inputs to the shared text input nib
            // loader.
            TextInputXibLoading.XibLoadTextInput(
                this,
                ErrorLabel,
                PriceTextInput,
                PipsOrPointsTextInput,
                PnLTextInput);
        }

        #endregion Events

        private void Initialize()
        {
            // Shows the price placeholder and sets the price's default value to the string 0.000.
            PriceTextInput.PlaceholderLabel.Hidden = false;

            PriceTextInput.UpdateDefaultValue("0.000");
        }

        private void SetNewStyle(object sender, PropertyChangedEventArgs e)
        {
            // Both arguments are ignored.
            XibLoad();
        }

        #region Xib mapping

        /// <summary>
        /// The outlet setters forward to the public properties, so the nib fills PriceTextInput,
        /// PnLTextInput and PipsOrPointsTextInput.
        /// </summary>
        [Outlet]
        private CiDecimalTextInput PriceInput
        {
            set => PriceTextInput = value;
        }

        [Outlet]
        private CiDecimalTextInput PnLInput
        {
            set => PnLTextInput = value;
        }

        [Outlet]
        private CiDecimalTextInput PipsOrPointsInput
        {
            set => PipsOrPointsTextInput = value;
        }

        [Outlet]
        private UILabel ErrorLabel { set; get; }

        #endregion Xib mapping

        //Collect any UIs that are needed to be disposed manually here.
        private void ReleaseDesignerOutlets()
        {
        }

        static CiProfitLossTextInput()
        {
            Nib = UINib.FromName(nameof(CiProfitLossTextInput), NSBundle.MainBundle);
        }
    }
}
