/*
 * Restricts an EditText to decimal input and reformats it as the user types. FilterFormatted runs
 * first for each edit: on the listed manufacturers' devices it maps a typed dot to the locale
 * decimal separator, builds the candidate text through FormatHelper, rejects it when that text is
 * not allowed or is over the length limit, and leaves the formatted result on the nested text
 * watcher. The watcher then pushes the raw value in OnTextChanged. In AfterTextChanged it writes
 * the formatted text back, keeping the caret the same distance from the end. Focus changes trim
 * leading zeros and may pad trailing zeros, and instances come from Create.
 */
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Java.Util;
using MvvmCross;
using MvvmCross.WeakSubscription;

using SOLRIRO.FenvaRex.Common.Providers;

using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;

using Activity = Android.App.Activity;
using Object = Java.Lang.Object;
using String = Java.Lang.String;

namespace FenvaRex.Mobile.Droid.Listeners;

public class CiDecimalTextInputFilterListener : DigitsKeyListener
{
    private const string Dot = ".";
    /// <summary>
    /// Two filtered inputs less than this many milliseconds apart count as a quick double press for
    /// the negative-sign handling.
    /// </summary>
    private const long ButtonPressDifferenceInMilliseconds = 700;
        
    private CiDecimalAndGroupSeparatorsTextWatcher _watcher;
    private INumberFormatInfoRepository _numberFormatInfoRepository;
    private CiDecimalTextInput _ciDecimalTextInput;
    /// <summary>
    /// Last focus state seen; FocusChange ignores repeated events that carry the same state.
    /// </summary>
    private bool _focused;
        
    /// <summary>
    /// Lower-cased Build.Manufacturer values that switch on TroublesomeManufacturersMode.
    /// </summary>
    private readonly string[] _troublesomeManufacturers = {"samsung", "lge", "huawei"};
    /// <summary>
    /// Time of the previous filtered input; it is updated only in troublesome mode with negatives
    /// allowed.
    /// </summary>
    private DateTime _previousTime = DateTimeProvider.Now;

    /// <summary>
    /// Stays int.MaxValue, which disables the length check, unless the EditText already carries a
    /// length filter.
    /// </summary>
    private int MaxLength { get; set; } = int.MaxValue;
        
    private CiDecimalTextInputFilterListener(CiDecimalTextInput ciDecimalTextInput, bool allowNegative = false) : base(allowNegative, true)
    {
        Initialize(ciDecimalTextInput, allowNegative);
    }
        
    private CiDecimalTextInputFilterListener(
        CiDecimalTextInput ciDecimalTextInput, 
        bool allowNegative = false,
        Locale locale = null): base(locale, allowNegative, true)
    {
        Initialize(ciDecimalTextInput, allowNegative);
    }
        
    public CiDecimalTextInputFormatterHelper FormatHelper { get; private set; }

    /// <summary>
    /// Adds the signed flag only when FormatHelper allows negative values, so only then does the
    /// input type request signed numbers.
    /// </summary>
    public override InputTypes InputType => !FormatHelper.AllowNegativeValues ? InputTypes.ClassNumber | InputTypes.NumberFlagDecimal : InputTypes.ClassNumber | InputTypes.NumberFlagSigned | InputTypes.NumberFlagDecimal;

    public bool AllowNegative { get; set; }

    private bool TroublesomeManufacturersMode { get; set; }

    private EditText EditText => _ciDecimalTextInput.EditText;
        
    public override ICharSequence FilterFormatted(
        ICharSequence source,
        int start,
        int end,
        ISpanned dest,
        int dstart,
        int dend)
    {
        // A true result means the edit became a negative-sign request, so the typed text is
        // accepted unchanged (null) and the watcher replaces the field text afterwards.
        if (TroublesomeManufacturersNegativeSignHandling(source, dest, dstart, dend))
        {
            return null;
        }
        var replacementSourceString = HandleWrongKeyboardAndGetReplacementString(source, out var replacementCorrected);

        // Yields the text the field would hold with dest's dstart..dend range replaced, plus
        // whether the caret should step back one place.
        var editTextString = FormatHelper.GetStringWithReplacement(
            dest.ToString(),
            dstart,
            dend,
            replacementSourceString,
            out _,
            out var shouldDecrementCaretPosition,
            true);

        // Returning an empty string rejects the whole edit and leaves the field as it was.
        if (!FormatHelper.AllowTextChanges(editTextString, out var textToSetOnWatcherTriggers))
        {
            return new String();
        }

        // The limit is checked against the formatted text, so separators that formatting inserts
        // count toward it.
        if (MaxLength != int.MaxValue && textToSetOnWatcherTriggers.Length > MaxLength)
        {
            return new String();
        }
        // The watcher's AfterTextChanged consumes these once the editor has applied the accepted
        // input.
        _watcher.TextToSetOnWatcherTriggers = textToSetOnWatcherTriggers;
        _watcher.DecrementCaretPosition = shouldDecrementCaretPosition;
        // Null keeps the typed characters; the corrected string is returned only when the
        // separator mapping changed them.
        return replacementCorrected ? new String(replacementSourceString) : null;
    }

    /// <summary>
    /// Example: field text -5 and formatted 50 gives -50, because the field shows the sign but the
    /// formatted text lacks it.
    /// </summary>
    public void ApplyNegativeSignIfNecessary(ref string formatted)
    {
        var negativeSign = _numberFormatInfoRepository.NegativeSign;
        if (EditText.Text.Contains(negativeSign) && !formatted.Contains(negativeSign))
        {
            formatted = formatted.Insert(0, negativeSign);
        }
    }
        
    public void SetTextAndValue(string formatted)
    {
        // Detaching the watcher keeps this programmatic write from re-entering the watcher
        // callbacks and being formatted again.
        EditText.RemoveTextChangedListener(_watcher);

        EditText.Text = formatted;
        SetValue(formatted);

        EditText.AddTextChangedListener(_watcher);
    }

    public void SetValue(string formatted)
    {
        _ciDecimalTextInput.SetDecimalValue(formatted);
    }
        
    private void Initialize(CiDecimalTextInput ciDecimalTextInput, bool allowNegative)
    {
        AllowNegative = allowNegative;
            
        CheckManufacturer();

        // Must be set before ExtractMaxLengthFilter and the watcher, since the EditText property
        // reads through this field.
        _ciDecimalTextInput = ciDecimalTextInput;
        ExtractMaxLengthFilter(EditText);
        _watcher = new CiDecimalAndGroupSeparatorsTextWatcher(this);
        EditText.AddTextChangedListener(_watcher);
        // A weak subscription, so the EditText's event does not by itself keep this listener
        // alive.
        EditText.WeakSubscribe(nameof(EditText.FocusChange), FocusChange);
        _numberFormatInfoRepository = Mvx.IoCProvider.Resolve<INumberFormatInfoRepository>();
        FormatHelper = _ciDecimalTextInput.FormatHelper;
    }

    private bool TroublesomeManufacturersNegativeSignHandling(
        ICharSequence source,
        ISpanned dest,
        int dstart,
        int dend)
    {
        // Example: comma separator, field text "0," with the caret at 2, and a dot arriving under
        // 700 ms after the previous input; the watcher is then told to replace the text with the
        // negative sign.
        if (TroublesomeManufacturersMode && AllowNegative)
        {
            var now = DateTimeProvider.Now;
            var timeDifferenceMilliseconds = (now - _previousTime).TotalMilliseconds;

            // Equals the length of "0" plus a one-character separator, so it matches the caret at
            // the end of that text.
            const int correctCursorPosition = 2;
            if (timeDifferenceMilliseconds < ButtonPressDifferenceInMilliseconds &&
                string.Equals(source.ToString(), Dot) &&
                dstart == correctCursorPosition &&
                dend == correctCursorPosition &&
                string.Equals(dest.ToString(), "0" + _numberFormatInfoRepository.CurrencyDecimalSeparator))
            {
                _previousTime = now;
                _watcher.TextToSetOnWatcherTriggers = _numberFormatInfoRepository.NegativeSign;
                return true;
            }

            // Any other input in this mode also restarts the timing window.
            _previousTime = now;
        }

        return false;
    }

    private string HandleWrongKeyboardAndGetReplacementString(
        ICharSequence source,
        out bool replacementCorrected)
    {
        var replacementSourceString = source.ToString();
        replacementCorrected = false;

        // Nothing is mapped outside troublesome mode, when the dot already is the decimal
        // separator, or for deletions, whose source is empty.
        if (!TroublesomeManufacturersMode ||
            _numberFormatInfoRepository.CurrencyDecimalSeparator.Equals(Dot) ||
            string.IsNullOrEmpty(replacementSourceString))
        {
            return replacementSourceString;
        }

        // When the dot is the group separator only a lone dot is mapped, so longer text keeps its
        // group dots; otherwise every dot in the source becomes the decimal separator.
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
        if (_troublesomeManufacturers.Contains(Build.Manufacturer.ToLowerInvariant()))
        {
            TroublesomeManufacturersMode = true;
        }
    }

    private void ExtractMaxLengthFilter(TextView editText)
    {
        // Takes the limit from the first length filter already set on the field.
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
        // Both gaining and losing focus run the clean-up below.
        if (e.HasFocus == _focused) return;
            
        _focused = e.HasFocus;

        var textAfterFirstChange = string.Empty;
        var isLeadingHandled = FormatHelper.TryRemoveLeadingZeros(EditText.Text, ref textAfterFirstChange, _ciDecimalTextInput.CanTruncateTrailingZeroes);
        // Pads to MaxDecimalPlaces only when the input may not truncate trailing zeros; && skips
        // the call otherwise.
        var isTrailingHandled = !_ciDecimalTextInput.CanTruncateTrailingZeroes
                                && FormatHelper.TryAddTrailingZeros(textAfterFirstChange, FormatHelper.MaxDecimalPlaces, ref textAfterFirstChange);
        
        // The field is rewritten only if either step reports a change.
        if (isLeadingHandled || isTrailingHandled)
        {
            SetTextAndValue(textAfterFirstChange);
        }

        if (Microsoft.Maui.ApplicationModel.Platform.CurrentActivity is not Activity activity) return;

        activity.HideKeyboardIfNoFocus();
    }
        
    public static CiDecimalTextInputFilterListener Create(CiDecimalTextInput ciDecimalTextInput, bool allowNegative, Locale locale = null)
    {
        // The locale-taking DigitsKeyListener constructor exists from API 26 (O); older devices
        // get the default-locale one, and the locale argument is dropped.
        if (Build.VERSION.SdkInt < BuildVersionCodes.O)
        {
            return new CiDecimalTextInputFilterListener(ciDecimalTextInput, allowNegative);
        }

        return new CiDecimalTextInputFilterListener(ciDecimalTextInput, allowNegative, locale);
    }
        
    /// <summary>
    /// INoCopySpan keeps the watcher from being copied along with the editable's text.
    /// </summary>
    private class CiDecimalAndGroupSeparatorsTextWatcher : Object, ITextWatcher, INoCopySpan
    {
        private readonly CiDecimalTextInputFilterListener _filter;
        private int _cursorPositionFromEnd;

        public CiDecimalAndGroupSeparatorsTextWatcher(CiDecimalTextInputFilterListener filter)
        {
            _filter = filter;
        }
            
        public string TextToSetOnWatcherTriggers { get; set; }
            
        public bool DecrementCaretPosition { get; set; }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
            // Saves the caret's distance from the end so it can be restored after formatting adds
            // or removes separators.
            _cursorPositionFromEnd = _filter.EditText.Text.Length - _filter.EditText.SelectionEnd;
        }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
            // Pushes the unformatted text as the value on every change, before AfterTextChanged
            // formats it.
            _filter.SetValue(s.ToString());
        }

        public void AfterTextChanged(IEditable s)
        {
            ChangeEditTextTextValue(TextToSetOnWatcherTriggers, DecrementCaretPosition);
        }

        private void ChangeEditTextTextValue(string formatted, bool decrementCaretPosition = false)
        {
            // The caret is placed first, with the filter's step-back flag, even when no rewrite
            // follows.
            AdjustCursorPosition(decrementCaretPosition);
            if (_filter.EditText.Text == formatted)
            {
                return;
            }
                
            _filter.ApplyNegativeSignIfNecessary(ref formatted);
            _filter.SetTextAndValue(formatted);
                
            // After a rewrite the caret is measured again from the new end, without the step-back.
            AdjustCursorPosition();
        }

        private void AdjustCursorPosition(bool decrementCaretPosition = false)
        {
            var textLength = _filter.EditText.Text.Length;
            // Example: text 1234 with the caret before the 4 is 1 from the end; after formatting
            // to 1,234 the caret goes to 5 - 1 = 4, still before the 4.
            var newCursorPosition = textLength - _cursorPositionFromEnd;
            if (decrementCaretPosition)
            {
                newCursorPosition--;
            }
            // Out-of-range positions, such as when the text shrank below the saved offset, leave
            // the selection as it is.
            if (0 <= newCursorPosition && newCursorPosition <= textLength)
            {
                _filter.EditText.SetSelection(newCursorPosition);
            }
        }
    }
}
