/*
 * Turns the shared text field into a decimal number entry. Keystrokes are passed to a
 * CiDecimalTextInputFormatterHelper, and when editing ends the formatted text is parsed back into
 * the stored decimal value. The helper and the keyboard toolbar are rebuilt each time the view
 * moves to a window, so setters keep their values in fields and replay them into the new helper. A
 * negative value is given to the helper only around a Format call and cleared afterwards. Focus
 * changes are reported through a PropertyChanged event that hides the inherited one.
 */
using System;
using System.ComponentModel;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Shared.Abstractions.DependencyManager;
using Foundation;
using MvvmCross;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary.TextInputs
{
    [Register("CiDecimalTextInput")]
    [DesignTimeVisible(true)]
    public partial class CiDecimalTextInput : CiTextInput, INotifyPropertyChanged
    {
        private readonly INumberFormatInfoRepository _numberFormatInfoRepository;
        /// <summary>
        /// Value the field holds. It is set by DecimalValue and rewritten from the text whenever
        /// editing ends or the sign is flipped.
        /// </summary>
        private decimal? _decimal;
        private decimal? _originalDecimal;
        private bool _isFocused;
        private int _maxDecimalPlaces;
        /// <summary>
        /// Records that MaxDecimalPlaces was assigned, so SetUp replaces the currency default only
        /// when asked.
        /// </summary>
        private bool _hasMaxDecimalPlaces;
        private CiDecimalTextInputFormatterHelper _decimalFieldFormatterHelper;
        private UIToolbar _toolbar;
        private UIBarButtonItem _doneBarButtonItem;
        private UIBarButtonItem _plusMinusButtonItem;
        private bool _allowsNegativeValue;
        private bool _canTruncateTrailingZeroes;
        private bool _hasCanTruncateTrailingZeroes;
        private const int PlusMinusSignFontSize = 25;

        /// <summary>
        /// Declared with new, so it hides an inherited member of the same name. OnPropertyChanged
        /// raises only this event.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The formatter helper is built only in SetUp, when the view moves to a window; values
        /// set before that are stored and applied when it is built.
        /// </summary>
        public int MaxDecimalPlaces
        {
            set
            {
                _maxDecimalPlaces = value;
                _hasMaxDecimalPlaces = true;
                _decimalFieldFormatterHelper?.SetMaxDecimalPlaces(value);
            }
        }        
          
        public bool CanTruncateTrailingZeroes
        {
            set
            {
                _canTruncateTrailingZeroes = value;
                _hasCanTruncateTrailingZeroes = true;
                _decimalFieldFormatterHelper?.SetCanTruncateTrailingZeroes(value);
            }
        }
        
        public bool AllowsNegativeValue
        {
            set
            {
                _allowsNegativeValue = value;
                // No "has" flag is needed, because SetUp passes the stored value straight into the
                // helper's constructor.
                _decimalFieldFormatterHelper?.SetAllowsNegativeValues(value);
            }
        }

        public bool IsFocused
        {
            set
            {
                _isFocused = value;
                // CallerMemberName fills in "IsFocused" as the property name.
                OnPropertyChanged();
            }
        }

        public decimal? DecimalValue
        {
            set
            {
                _decimal = value;
                // Renders the stored value straight away; a null value stays null.
                RenderTextValue();
            }
        }
        
        /// <summary>
        /// Runs on every window change, so the toolbar and the formatter helper are created again
        /// each time; values passed to the setters earlier are carried into the new helper.
        /// </summary>
        public override void WillMoveToWindow(UIWindow window)
        {
            // Each call makes a new toolbar and a new helper.
            base.WillMoveToWindow(window);
            InitializeToolbar();
            SetUp();
        }

        public override void Cut(NSObject sender)
        {
            // When the field cuts on its own behalf, the text is copied to the general pasteboard
            // and left in place. Other senders get the base cut.
            if (sender == this)
                UIPasteboard.General.String = Text;
            else
                base.Cut(sender);
        }
        
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void DisablePlusMinusButton()
        {
        }
        
        private void SetUp()
        {
            var currencyFormatInfo = Mvx.IoCProvider.Resolve<IViewObjectFactory>().ResolveCurrencyFormatInfoCached();
            var menuProvider = Mvx.IoCProvider.Resolve<IMenuItemsProvider>();
            
            // The decimal places come from the currency format info unless MaxDecimalPlaces was set.
            _decimalFieldFormatterHelper = new CiDecimalTextInputFormatterHelper(
                currencyFormatInfo, 
                currencyFormatInfo.MobileTradingDecimalPlaces,
                _allowsNegativeValue,
                menuProvider);            
            // Explicit settings are replayed after construction so they replace the
            // currency-derived decimal places given to the constructor.
            if (_hasMaxDecimalPlaces) _decimalFieldFormatterHelper.SetMaxDecimalPlaces(_maxDecimalPlaces);
            if (_hasCanTruncateTrailingZeroes) _decimalFieldFormatterHelper.SetCanTruncateTrailingZeroes(_canTruncateTrailingZeroes);
            // From here on every character change in the field goes through the helper.
            ShouldChangeCharactersHandler = _decimalFieldFormatterHelper.OnEditingChanged;
        }

        private void InitializeToolbar(UIBarButtonItem item = null)
        {
            // The toolbar starts at 320 by 44 and is then resized by SizeToFit.
            _toolbar = new UIToolbar(new CoreGraphics.CGRect(0, 0, 320, 44)) { BarStyle = UIBarStyle.Black, Translucent = true };
            _doneBarButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Done);
            // Each call builds a new Done button, so its Clicked handler is attached once per
            // button.
            _doneBarButtonItem.Clicked += DoneBarButtonItem_Clicked;
            _doneBarButtonItem.AccessibilityIdentifier = ViewIdentifiers.InputMaxButton;
            _doneBarButtonItem.AccessibilityTraits = UIAccessibilityTrait.Button;
            
            // The plus/minus item is kept in a field but not placed in the toolbar, which holds
            // only a flexible space and Done. A default item starts disabled.
            item = item ?? new UIBarButtonItem("+/-", UIBarButtonItemStyle.Plain, PlusMinusButtonOnClicked) { Enabled = false };
            _plusMinusButtonItem = item;

            _toolbar.Items = new[] {
                new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace),
                _doneBarButtonItem
            };            
            _toolbar.SizeToFit();
            InputAccessoryView = _toolbar;
            
            // These handlers are removed before being added, so each runs once per event however
            // often the field moves between windows.
            base.EditingDidBegin -= OnEditingDidBegin;
            base.EditingDidEnd -= OnEditingDidEnd;
            base.EditingDidBegin += OnEditingDidBegin;
            base.EditingDidEnd += OnEditingDidEnd;
        }

        void DoneBarButtonItem_Clicked(object sender, EventArgs e)
        {
            EditingEnd();            
        }
        
        private void EnablePlusMinusButton()
        {
            // Relies on InitializeToolbar having run, since the item is created there.
            _plusMinusButtonItem.Enabled = true;
        }        

        private void OnEditingDidBegin(object sender, EventArgs e)
        {
            IsFocused = true;
        }
        
        private void OnEditingDidEnd(object sender, EventArgs e)
        {
            // The toolbar's Done and the end of editing both finish through EditingEnd.
            EditingEnd();
        }

        private void PlusMinusButtonOnClicked(object sender, EventArgs e)
        {
            var text = Text;
            decimal result;
            // Text that parses to zero or more counts as positive. A failed parse leaves result at
            // 0 and takes the other branch.
            var positiveNumber = decimal.TryParse(text, out result) && result >= 0;
            if (positiveNumber)
            {
                // The helper is given the negated value while it formats the text in change mode.
                _decimalFieldFormatterHelper.SetNegativeNumber(result *-1);
                ChangeTextFieldText(_decimalFieldFormatterHelper.Format(text, changeMode: true, isEditing: true));
            }
            else
            {
                // Every mask minus sign is removed and only the first character of what remains is
                // kept.
                if (text.Contains(CiConstants.InputMaskMinusSign)) text = text.Replace(CiConstants.InputMaskMinusSign, string.Empty).Substring(0, 1);
                // When parsing failed, result is 0, so the caret is moved back by one. A parsed
                // value of 9 or less does the same.
                var isDeleteTheEntireText = result <= 9;
                _decimalFieldFormatterHelper.SetNegativeNumber(null);
                var format = _decimalFieldFormatterHelper.Format(text, changeMode: true, isEditing: true);
                ChangeTextFieldText(format, isDeleteTheEntireText);
                result *= -1;
            }
            // In the negative branch result was negated just above, so the sign flips. In the
            // positive branch the unnegated value is passed. SetDecimalValue then reparses the
            // text either way.
            SetTruncatedDecimal(result);
        }
        
        private void ChangeTextFieldText(string formatted, bool decrementCaretPosition = false)
        {
            const int decrement = 1;

            // GetOffsetFromPosition counts from the end of the document to the selection start.
            // The flag lowers that offset by one.
            var caretPosition = base.GetOffsetFromPosition(EndOfDocument, SelectedTextRange.Start);
            caretPosition = decrementCaretPosition ? caretPosition - decrement : caretPosition;
            // The formatted text is used whole when its length is within the caret offset;
            // otherwise it is cut to that offset.
            Text = formatted.Length <= caretPosition ? formatted : formatted.Length > 0 ? formatted.Substring(0, caretPosition) : formatted;
            // A collapsed selection is then placed at an offset of -(formatted.Length -
            // caretPosition) from the end of the document.
            var position = GetPosition(EndOfDocument, -(formatted.Length - caretPosition));
            var selectionRange = GetTextRange(position, position);
            SelectedTextRange = selectionRange;
        }
        
        private void EditingEnd()
        {
            // An empty field with no stored value is just rendered again and left empty.
            if (_decimal == null && string.IsNullOrWhiteSpace(base.Text))
            {
                RenderTextValue();
            }
            else
            {
                // The stored value is handed to the helper only for this Format call and cleared
                // right after, so later keystrokes format without it.
                _decimalFieldFormatterHelper.SetNegativeNumber(_decimal);
                var format = _decimalFieldFormatterHelper.Format(base.Text);
                RenderTextValue(format);
                _decimalFieldFormatterHelper.ClearNegativeNumber();
                // Reparses the displayed text so the stored value matches what is shown.
                SetDecimalValue(Text);
                // EndEditing(true) also sets the base state back to Default.
                EndEditing(true);
            }

            IsFocused = false;
            return;
        }
        
        /// <summary>
        ///  Checks if the value is truncated and sets it, casting it as a string.
        /// </summary>
        private void SetTruncatedDecimal(decimal? value)
        {
            _decimal = value;
            _decimalFieldFormatterHelper.SetNegativeNumber(null);
            var format = _decimalFieldFormatterHelper.Format(base.Text);
            _decimalFieldFormatterHelper.ClearNegativeNumber();
            // The text is replaced only when formatting changed it, so already formatted text is
            // left untouched.
            if (format != base.Text) RenderTextValue(format);            
            SetDecimalValue(Text);
        }
        
        private void SetDecimalValue(string value)
        {
            decimal? result;
            // When the text starts with the mask minus sign, every mask minus sign is removed and
            // one is put back at the front. Several leading signs therefore collapse to one.
            value = value.StartsWith(CiConstants.InputMaskMinusSign) ? CiConstants.InputMaskMinusSign + value.Replace(CiConstants.InputMaskMinusSign, ""): value;
            if (string.IsNullOrWhiteSpace(value))
            {
                result = null;
            }
            else
            {
                // Trailing decimal placeholders and then separators are trimmed, and the mask
                // minus is swapped for the ordinary minus before parsing.
                value = value.TrimEnd(CiConstants.InputMaskDecimalPlaceholder.ToCharArray());
                value = value.TrimEnd(CiConstants.InputMaskDecimalSeparator.ToCharArray());
                value = value.TrimEnd(CiConstants.CharDecimalSeparator);
                value = value.Replace(CiConstants.InputMaskMinusSign, CiConstants.SymbolMinusSign);
                // decimal.TryParse uses the current culture here. Text that still fails to parse
                // keeps the previous stored value rather than null.
                result = decimal.TryParse(value, out decimal r) ? r : _decimal;
            }
            _decimal = result;
            // Both fields hold the same value after each parse.
            _originalDecimal = _decimal;
        }       
    }
}
