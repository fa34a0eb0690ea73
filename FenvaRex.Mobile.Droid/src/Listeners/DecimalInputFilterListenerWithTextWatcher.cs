/*
 * Turns an EditText into a locale-aware decimal field. FilterFormatted builds the full text a
 * keystroke would produce, checks it with DecimalFieldFormatterHelper and the field's length
 * filter, and stores the formatted result in the nested watcher. Android then applies the raw
 * edit, and AfterTextChanged replaces the text with that stored value, keeping the caret at the
 * same distance from the end. When focus is lost, trailing zeros are padded with the watcher
 * detached. Create picks the base constructor by Android version, and Initialize must run before
 * MaxDecimalPlaces is set.
 */
using System.Linq.Expressions;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using Java.Lang;
using Java.Util;
using MvvmCross;
using MvvmCross.WeakSubscription;
using SOLRIRO.FenvaRex.Common.Providers;
using Object = Java.Lang.Object;
using String = Java.Lang.String;

namespace FenvaRex.Mobile.Droid.Listeners;

/// <summary>
/// Older variant of the decimal filter: only Samsung gets the keyboard workaround and
/// MaxDecimalPlaces is set by the caller.
/// </summary>
public class DecimalInputFilterListenerWithTextWatcher : DigitsKeyListener
{
    private const string Dot = ".";
    private const string Samsung = "samsung";
    /// <summary>
    /// Two dot presses closer together than this count as a double press in FilterFormatted.
    /// </summary>
    private const long ButtonPressDifferenceInMilliseconds = 700;

    private int _maxDecimalPlaces;
    private DecimalFieldFormatterHelper _formatHelper;
    private AddDecimalAndGroupSeparatorsTextWatcher _watcher;
    private INumberFormatInfoRepository _numberFormatInfoRepository;
    private bool _allowNegative;
        
    /// <summary>
    /// Holds the time of the previous keystroke, and it only changes when SamsungMode and negatives
    /// are both on.
    /// </summary>
    private DateTime _previousTime = DateTimeProvider.Now;

    /// <summary>
    /// int.MaxValue means no length filter was found, and it also switches the length check in
    /// FilterFormatted off.
    /// </summary>
    private int MaxLength { get; set; } = int.MaxValue;

    private DecimalInputFilterListenerWithTextWatcher(EditText editText, bool allowNegative = false) : base(
        allowNegative, true)
    {
        Initialize(editText, allowNegative);
    }
        
    /// <summary>
    /// Unlike the other constructor, this base call also passes the locale along with the sign and
    /// decimal flags.
    /// </summary>
    private DecimalInputFilterListenerWithTextWatcher(EditText editText, bool allowNegative = false, Locale locale = null) : base(locale, allowNegative, true)
    {
        Initialize(editText, allowNegative);
    }

    /// <summary>
    /// Must be set after construction; the setter writes to _formatHelper, which Initialize
    /// creates.
    /// </summary>
    public int MaxDecimalPlaces
    {
        get => _maxDecimalPlaces;
        set
        {
            _maxDecimalPlaces = value;
            _formatHelper.MaxDecimalPlaces = value;
        }
    }

    private EditText EditText { get; set; }

    private bool SamsungMode { get; set; }

    public override ICharSequence FilterFormatted(
        ICharSequence source,
        int start,
        int end,
        ISpanned dest,
        int dstart,
        int dend)
    {
        // For example, with "," as the decimal separator and dest "0,", a second "." within 700 ms
        // is accepted as typed, and the watcher then replaces the whole text with the negative
        // sign.
        if (SamsungMode && _allowNegative)
        {
            var now = DateTimeProvider.Now;
            var timeDifferenceMilliseconds = (now - _previousTime).TotalMilliseconds;

            // Same quick double-dot check on "0" plus the decimal separator as in
            // CiDecimalTextInputFilterListener, with the caret at position 2.
            if (timeDifferenceMilliseconds < ButtonPressDifferenceInMilliseconds &&
                string.Equals(source.ToString(), Dot) &&
                dstart == 2 &&
                dend == 2 &&
                string.Equals(dest.ToString(), "0" + _numberFormatInfoRepository.CurrencyDecimalSeparator))
            {
                _previousTime = now;
                _watcher.TextToSetOnWatcherTriggers = _numberFormatInfoRepository.NegativeSign;
                return null;
            }

            // Every keystroke updates the timestamp, so the window is measured from the last key
            // and not from the first dot.
            _previousTime = now;
        }
        
        // The source may be rewritten from "." to the locale's decimal separator, and
        // replacementCorrected records whether it was.
        var replacementSourceString = HandleWrongKeyboardAndGetReplacementString(source, out var replacementCorrected);

        // The helper receives the whole would-be text, so validation sees the result of the edit
        // and not just the inserted characters.
        var editTextString = _formatHelper.GetStringWithReplacement(
            dest.ToString(),
            dstart,
            dend,
            replacementSourceString,
            out _,
            out var shouldDecrementCaretPosition,
            true);

        if (!_formatHelper.AllowTextChanges(editTextString, out var textToSetOnWatcherTriggers))
        {
            // Returning an empty string drops the inserted characters.
            return new String();
        }
        // The limit applies to the formatted text, including group separators, so with a maximum
        // of 8, a formatted "1,234,567" (9 characters) is rejected.
        if (MaxLength != int.MaxValue && textToSetOnWatcherTriggers.Length > MaxLength)
        {
            return new String();
        }
        _watcher.TextToSetOnWatcherTriggers = textToSetOnWatcherTriggers;
        _watcher.DecrementCaretPosition = shouldDecrementCaretPosition;
        // Null accepts the source unchanged, and the separators are added later by the watcher;
        // the rewritten string is returned only when the keyboard dot was replaced.
        return replacementCorrected ? new String(replacementSourceString) : null;
    }

    private void Initialize(EditText editText, bool allowNegative)
    {
        _allowNegative = allowNegative;
            
        // SamsungMode is decided once per instance from the device's manufacturer.
        CheckManufacturer();

        EditText = editText;
        ExtractMaxLengthFilter(editText);
        // The watcher keeps a reference back to this listener so that it can read EditText.
        _watcher = new AddDecimalAndGroupSeparatorsTextWatcher(this);
        EditText.AddTextChangedListener(_watcher);
        // MvvmCross WeakSubscribe keeps the handler from holding the listener alive through the
        // view's event.
        EditText.WeakSubscribe(nameof(EditText.FocusChange), FocusChange);
        _numberFormatInfoRepository = Mvx.IoCProvider.Resolve<INumberFormatInfoRepository>();
        // 28 decimal places is the starting limit until MaxDecimalPlaces is set.
        _formatHelper = new DecimalFieldFormatterHelper(_numberFormatInfoRepository, 28, allowNegative);
    }

    private string HandleWrongKeyboardAndGetReplacementString(
        ICharSequence source,
        out bool replacementCorrected)
    {
        var replacementSourceString = source.ToString();
        replacementCorrected = false;

        // Nothing is rewritten when the locale already uses "." for decimals or the input is
        // empty.
        if (!SamsungMode ||
            _numberFormatInfoRepository.CurrencyDecimalSeparator.Equals(Dot) ||
            string.IsNullOrEmpty(replacementSourceString))
        {
            return replacementSourceString;
        }

        // When "." is the group separator, only a lone "." is taken as a decimal key, so a pasted
        // "1.234" is kept as it is.
        if (_numberFormatInfoRepository.CurrencyGroupSeparator.Equals(Dot))
        {
            if (!replacementSourceString.Equals(Dot))
            {
                return replacementSourceString;
            }
            replacementSourceString = _numberFormatInfoRepository.CurrencyDecimalSeparator;
        }
        else
        {
            // Otherwise every dot becomes the decimal separator; with "," as the decimal
            // separator, "1.5" becomes "1,5".
            replacementSourceString = replacementSourceString.Replace(Dot, _numberFormatInfoRepository.CurrencyDecimalSeparator);
        }
        if (!string.Equals(source.ToString(), replacementSourceString))
        {
            replacementCorrected = true;
        }
        return replacementSourceString;
    }

    private void CheckManufacturer()
    {
        // Case-sensitive comparison with the lower-case name.
        if (Build.Manufacturer == Samsung)
        {
            SamsungMode = true;
        }
    }

    private void ExtractMaxLengthFilter(TextView editText)
    {
        // Only the first length filter on the field is used.
        if (editText
            .GetFilters()
            .FirstOrDefault(x => x is InputFilterLengthFilter) is not InputFilterLengthFilter filter)
        {
            return;
        }

        MaxLength = filter.Max;
    }

    private void FocusChange(object sender, View.FocusChangeEventArgs e)
    {
        // Trailing zeros are padded only when focus is lost.
        if (e.HasFocus)
        {
            return;
        }
            
        // When the helper yields no text, the field is left unchanged.
        if (!_formatHelper.TryAddTrailingZeros(EditText.Text, MaxDecimalPlaces, out var textToSet))
        {
            return;
        }
            
        // Detaching the watcher stops the padding from being reformatted by AfterTextChanged.
        EditText.RemoveTextChangedListener(_watcher);

        EditText.Text = textToSet;

        EditText.AddTextChangedListener(_watcher);
    }

    public static DecimalInputFilterListenerWithTextWatcher Create(EditText editText, bool allowNegative, Locale locale = null)
    {
        // Below Android O, the locale argument is dropped and the locale-less base constructor is
        // used.
        if (Build.VERSION.SdkInt < BuildVersionCodes.O)
        {
            return new DecimalInputFilterListenerWithTextWatcher(editText, allowNegative);
        }

        return new DecimalInputFilterListenerWithTextWatcher(editText, allowNegative, locale);
    }

    /// <summary>
    /// The class derives from Java.Lang.Object so that it can implement Java interfaces, and
    /// INoCopySpan keeps the watcher span from being copied along with the text.
    /// </summary>
    private class AddDecimalAndGroupSeparatorsTextWatcher : Object, ITextWatcher, INoCopySpan
    {
        private readonly DecimalInputFilterListenerWithTextWatcher _filter;
        /// <summary>
        /// This is the caret's distance from the end, taken before each change so the caret keeps
        /// its place after separators shift the text.
        /// </summary>
        private int _cursorPositionFromEnd;

        public AddDecimalAndGroupSeparatorsTextWatcher(DecimalInputFilterListenerWithTextWatcher filter)
        {
            _filter = filter;
        }

        public string TextToSetOnWatcherTriggers { get; set; }

        public bool DecrementCaretPosition { get; set; }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
            // For example, with text "1234" and the selection ending at 2, the distance is 2.
            _cursorPositionFromEnd = _filter.EditText.Text.Length - _filter.EditText.SelectionEnd;
        }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
            // Intentionally does nothing; this variant does not push a value on each change.
            Expression.Empty();
        }

        public void AfterTextChanged(IEditable s)
        {
            // This applies whatever the latest FilterFormatted call stored.
            ChangeEditTextTextValue(TextToSetOnWatcherTriggers, DecrementCaretPosition);
        }

        private void ChangeEditTextTextValue(string formatted, bool decrementCaretPosition = false)
        {
            // The caret is adjusted before the equality check, so it is repositioned even when no
            // rewrite is needed.
            AdjustCursorPosition(decrementCaretPosition);
            if (_filter.EditText.Text == formatted)
            {
                return;
            }

            // This watcher is detached during its own write to avoid recursive callbacks.
            _filter.EditText.RemoveTextChangedListener(this);

            _filter.EditText.Text = formatted;

            _filter.EditText.AddTextChangedListener(this);
            // After the rewrite, the caret is placed again against the new length, without the
            // decrement.
            AdjustCursorPosition();
        }

        private void AdjustCursorPosition(bool decrementCaretPosition = false)
        {
            var textLength = _filter.EditText.Text.Length;
            // e.g. length 6 and 1 from the end gives 5; one less when the filter asked for a
            // decrement.
            var newCursorPosition = textLength - _cursorPositionFromEnd;
            if (decrementCaretPosition)
            {
                newCursorPosition--;
            }

            // A position outside 0..length, such as -1 after a decrement on empty text, is
            // skipped.
            if (0 <= newCursorPosition && newCursorPosition <= textLength)
            {
                _filter.EditText.SetSelection(newCursorPosition);
            }
        }
    }
}
