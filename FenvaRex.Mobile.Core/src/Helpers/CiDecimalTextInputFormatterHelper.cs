/*
 * Validates and reformats numeric text typed into a decimal input, taking separators and signs
 * from an INumberFormatInfoRepository. AllowTextChanges handles empty text, minus signs and a
 * trailing separator first. It then strips the sign, protects leading zeros by prepending a 1,
 * parses and range-checks the value, and rebuilds the text from the integer part plus the raw
 * fractional tail. The regex is rebuilt whenever either limit changes. The other public methods
 * splice edits, pad or strip zeros, and turn text back into a decimal.
 */
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace FenvaRex.Mobile.Core.Helpers;

public class CiDecimalTextInputFormatterHelper
{
    private readonly INumberFormatInfoRepository _numberFormatInfoRepository;
    private const char NonBreakingSpace = '\u00A0';
    /// <summary>
    /// Exclusive upper bound of 10^19; parsed values at or above it are rejected.
    /// </summary>
    private readonly decimal _maxAllowedValue = new(10000000000000000000ul);
    private int _maxDecimalPlaces = 100;
    private bool _allowNegativeValues;

    private const string MinusSign = "-";
    private const string MinusFormat = "-{0}";
    private const string FullDecimalFormat = "{0}{1}{2}";
    private const string Zero = "0";
    private const string One = "1";
    private const string ZeroAndSeparator = "0{0}";
    private const string SeparatorWithZeroFormat = "{0}0";

    public CiDecimalTextInputFormatterHelper(INumberFormatInfoRepository numberFormatInfoRepository,
        int maxDecimalPlaces,
        bool allowNegativeValues)
    {
        _numberFormatInfoRepository = numberFormatInfoRepository;

        _maxDecimalPlaces = maxDecimalPlaces;
        _allowNegativeValues = allowNegativeValues;

        // Builds the regex only after the repository and both limits are set, since CreateRegex
        // reads all three.
        UpdateRegex();
    }

    public int MaxDecimalPlaces
    {
        get { return _maxDecimalPlaces; }
        set
        {
            _maxDecimalPlaces = value;
            UpdateRegex();
        }
    }

    public bool AllowNegativeValues
    {
        get { return _allowNegativeValues; }
        set
        {
            _allowNegativeValues = value;
            UpdateRegex();
        }
    }

    /// <summary>
    /// Whole-string pattern for digits and group separators, one optional decimal separator, and at
    /// most MaxDecimalPlaces fractional digits.
    /// </summary>
    private Regex Regex { get; set; }

    /// <summary>
    /// Splices replacement over [start, end) and reports the removed text. With handleSeparator,
    /// deleting exactly one group separator also removes the character before it, which needs start
    /// of at least 1. For example, "1,234" with start 1, end 2 and an empty replacement gives
    /// "234", replaced "1," and decrementCaretPosition true.
    /// </summary>
    public string GetStringWithReplacement(string originalText,
        int start,
        int end,
        string replacement,
        out string replaced,
        out bool decrementCaretPosition,
        bool handleSeparator = false)
    {
        decrementCaretPosition = false;
        StringBuilder strBuilder = new(originalText.Substring(0, start));
        strBuilder.Append(replacement);
        strBuilder.Append(originalText.Substring(end));

        StringBuilder replacedsb = new(originalText.Substring(start, end - start));
        replaced = replacedsb.ToString();
        if (!handleSeparator || !string.Equals(replaced, _numberFormatInfoRepository.CurrencyGroupSeparator))
        {
            return strBuilder.ToString();
        }

        int replacingPosition;
        start = replacingPosition = start - 1;
        replaced = replacedsb.Insert(0, strBuilder[replacingPosition]).ToString();
        decrementCaretPosition = true;
        strBuilder.Remove(replacingPosition, 1);

        return strBuilder.ToString();
    }

    /// <summary>
    /// On acceptance, formatted holds the normalized text; on rejection it stays empty. With "-"
    /// and "." as signs and negatives allowed, "-0.5" loses its sign and becomes "10.5". It is then
    /// rebuilt as "10.5", trimmed to "0.5" and finally gets "-" back.
    /// </summary>
    public bool AllowTextChanges(string value, out string formatted)
    {
        formatted = string.Empty;
        if (PreliminaryChecks(value, ref formatted, out bool allowTextChanges))
        {
            return allowTextChanges;
        }

        if (CurrencyDecimalSeparatorChecks(ref value, ref formatted))
        {
            return true;
        }

        bool addNegativeSign = AddIfNeededNegativeSignInTheEnd(ref value);

        bool handleStartingZeros = HandleStartingZeros(ref value);

        if (!ParsingAndPrecisionChecks(value, out decimal dec))
        {
            return false;
        }

        // Only the integer part comes from the parsed number; the fractional text is copied raw
        // below so trailing zeros and a bare trailing separator survive.
        string decimalPartString = Math.Truncate(dec).FromDecimalToString();

        //handles cases where string starts with currencyDecimalSeparator
        if (decimalPartString == Zero && value.StartsWith(_numberFormatInfoRepository.CurrencyDecimalSeparator))
        {
            decimalPartString = string.Empty;
        }

        StringBuilder decimalPartStringBuilder = new(decimalPartString);

        AppendDecimalPartIfExist(value, decimalPartStringBuilder);

        RemoveFirstDigitsIfOriginalStringStartedWithZero(handleStartingZeros, decimalPartStringBuilder);

        AppendNegativeSignToStartIfNeeded(addNegativeSign, decimalPartStringBuilder);

        formatted = decimalPartStringBuilder.ToString();
        return true;
    }

    /// <summary>
    /// Pads the fraction with zeros up to maxDecimalPlaces and adds the separator if it is absent,
    /// so with 2 places "12" becomes "12.00" and "12.5" becomes "12.50". It returns false for empty
    /// text, for zero places, or when the fraction already has exactly that length.
    /// </summary>
    public bool TryAddTrailingZeros(string text, int maxDecimalPlaces, out string result)
    {
        result = text;

        if (string.IsNullOrEmpty(text))
        {
            return false;
        }

        if (maxDecimalPlaces == 0)
        {
            return false;
        }

        int symbolsToAdd = maxDecimalPlaces;

        if (text.Contains(_numberFormatInfoRepository.CurrencyDecimalSeparator))
        {
            string fractionalPart = text.Split(_numberFormatInfoRepository.CurrencyDecimalSeparator.ToCharArray())[1];
            symbolsToAdd -= fractionalPart.Length;
            if (symbolsToAdd == 0)
            {
                return false;
            }
        }

        else
        {
            result += _numberFormatInfoRepository.CurrencyDecimalSeparator;
        }

        result = result.PadRight(result.Length + symbolsToAdd, Zero.First());

        return true;
    }

    public string GetFormattedDecimal(decimal? value)
    {
        // Null becomes empty text, which is accepted with an empty result; a value the pipeline
        // rejects also yields an empty string.
        AllowTextChanges(value?.FromDecimalToString() ?? string.Empty, out string formattedValue);
        return formattedValue;
    }

    /// <summary>
    /// Drops a leading minus, leading zeros and group separators, and a fraction made only of
    /// zeros, optionally trims trailing zeros, then restores the minus. It returns true only when
    /// the result differs from the input, so "007.50" gives "7.50", or "7.5" when trimming.
    /// </summary>
    public bool TryRemoveLeadingZeros(string text, out string currentTextValue, bool truncateTrailingZeroes = false)
    {
        currentTextValue = text;

        if (string.IsNullOrEmpty(text))
        {
            return false;
        }

        bool dotPresented = text.IndexOf(
            _numberFormatInfoRepository.CurrencyDecimalSeparator, StringComparison.Ordinal) >= 0;

        GetDecimalAndFractionalParts(text,
            truncateTrailingZeroes,
            out string decimalValue,
            out string fractionalValue,
            out bool hasDigitsInFractionalPart,
            out bool canAppendMinus);

        // The integer part was all zeros or separators, so a 0 is kept only before a fraction with
        // a nonzero digit. Otherwise the text collapses to "0" and loses its minus, which turns
        // "-0.00" into "0".
        if (string.IsNullOrEmpty(decimalValue))
        {
            if (dotPresented && hasDigitsInFractionalPart)
            {
                currentTextValue =
                    string.Format(FullDecimalFormat, Zero, _numberFormatInfoRepository.CurrencyDecimalSeparator,
                        fractionalValue);
                if (canAppendMinus)
                {
                    currentTextValue = string.Format(MinusFormat, currentTextValue);
                }
            }

            else
            {
                currentTextValue = Zero;
            }
        }

        else
        {
            // A fraction of only zeros is dropped with its separator, so "12.00" becomes "12".
            currentTextValue = hasDigitsInFractionalPart ? string.Format(FullDecimalFormat, decimalValue, _numberFormatInfoRepository.CurrencyDecimalSeparator, fractionalValue) : decimalValue;
            if (canAppendMinus)
            {
                currentTextValue = string.Format(MinusFormat, currentTextValue);
            }
        }

        bool equal = currentTextValue.Equals(text, StringComparison.Ordinal);
        return !equal;
    }

    /// <summary>
    /// Returns null for empty text, a lone NumberDecimalSeparator or a lone negative sign. Up to
    /// two leading group separators are removed and any others are stripped before parsing. Text
    /// that still fails to parse yields 0, the value TryParse leaves on failure.
    /// </summary>
    public decimal? GetDecimalValue(string value)
    {
        if (!string.IsNullOrEmpty(value) && value.StartsWith(_numberFormatInfoRepository.CurrencyGroupSeparator, StringComparison.Ordinal))
        {
            value = value.Remove(0, 1);
        }

        if (IsNullCase(value))
        {
            return null;
        }

        if (value.StartsWith(_numberFormatInfoRepository.CurrencyGroupSeparator, StringComparison.Ordinal))
        {
            value = value.Remove(0, 1);
        }
        
        decimal.TryParse(
            value.Replace(_numberFormatInfoRepository.CurrencyGroupSeparator, string.Empty, StringComparison.Ordinal),
            System.Globalization.NumberStyles.Currency,
            _numberFormatInfoRepository.DefaultNumberFormatInfo,
            out decimal dec);

        return dec;
    }

    private void GetDecimalAndFractionalParts(string inputText,
        bool canTruncateTrailingZeroes,
        out string decimalValue,
        out string fractionalValue,
        out bool hasDigitsInFractionalPart,
        out bool canAppendMinus)
    {
        hasDigitsInFractionalPart = false;
        canAppendMinus = false;

        // Splits on each separator character, and with more than one separator the fraction is
        // treated as empty.
        string[] parts = inputText.Split(_numberFormatInfoRepository.CurrencyDecimalSeparator.ToCharArray());
        decimalValue = parts[0];

        fractionalValue = parts.Length == 2 ? parts[1] : string.Empty;

        // Only a fraction with a character other than '0' counts, so "5.000" has no fractional
        // digits here.
        if (parts.Length == 2 && HasSomeMeaningfulDigits(fractionalValue))
        {
            hasDigitsInFractionalPart = true;
        }

        // Trimming happens only when a nonzero digit remains, so the fraction cannot become empty
        // here.
        if (canTruncateTrailingZeroes & hasDigitsInFractionalPart)
        {
            fractionalValue = fractionalValue.TrimEnd(Zero.ToCharArray());
        }

        // The minus is detached so zero trimming sees the digits, and canAppendMinus tells the
        // caller to put it back.
        if (decimalValue.StartsWith(MinusSign))
        {
            decimalValue = decimalValue.Substring(1);
            canAppendMinus = true;
        }

        if (StartsWithIrrelevantChars(decimalValue))
        {
            // Trims any leading run of zeros and group separator characters, so with "," "0,012"
            // becomes "12".
            decimalValue = decimalValue.TrimStart(string.Format(ZeroAndSeparator, _numberFormatInfoRepository.CurrencyGroupSeparator).ToCharArray());
        }
    }

    /// <summary>
    /// With ",", "." and 2 places the negative form is ^-?[\d,]*\.?\d{0,2}$; the backslash escapes
    /// the decimal separator and the doubled braces emit a literal quantifier.
    /// </summary>
    private Regex CreateRegex(int maxDecimalPlaces, bool allowNegativeValues)
    {
        return new Regex(string.Format(
                allowNegativeValues
                    ? @"^-?[\d{0}]*\{1}?\d{{0,{2}}}$"
                    : @"^[\d{0}]*\{1}?\d{{0,{2}}}$",
                _numberFormatInfoRepository.CurrencyGroupSeparator, _numberFormatInfoRepository.CurrencyDecimalSeparator, maxDecimalPlaces));
    }

    private void UpdateRegex()
    {
        Regex = CreateRegex(MaxDecimalPlaces, AllowNegativeValues);
    }

    private void AppendNegativeSignToStartIfNeeded(bool addNegativeSign, StringBuilder decimalPartStringBuilder)
    {
        if (addNegativeSign)
        {
            decimalPartStringBuilder.Insert(0, _numberFormatInfoRepository.NegativeSign);
        }
    }

    /// <summary>
    /// Undoes HandleStartingZeros by dropping the prepended 1, plus a group separator that follows
    /// it.
    /// </summary>
    private void RemoveFirstDigitsIfOriginalStringStartedWithZero(bool handleStartingZeros, StringBuilder decimalPartStringBuilder)
    {
        if (!handleStartingZeros)
        {
            return;
        }

        decimalPartStringBuilder.Remove(0, 1);
        //   handles case when string starts with 0.
        if (string.Equals(decimalPartStringBuilder[0].ToString(), _numberFormatInfoRepository.CurrencyGroupSeparator))
        {
            decimalPartStringBuilder.Remove(0, 1);
        }
    }

    private void AppendDecimalPartIfExist(string value, StringBuilder decimalPartStringBuilder)
    {
        if (!value.Contains(_numberFormatInfoRepository.CurrencyDecimalSeparator))
        {
            return;
        }

        int decimalPointIndex = value.IndexOf(_numberFormatInfoRepository.CurrencyDecimalSeparator, StringComparison.Ordinal);

        // Copies from the separator to the end of the raw text, keeping trailing zeros or a bare
        // trailing separator.
        decimalPartStringBuilder.Append(value.Substring(decimalPointIndex));
    }

    /// <summary>
    /// Parsing ignores group separators, while the regex enforces the digit layout and the decimal
    /// place limit, so with 2 places "1.234" parses but is rejected.
    /// </summary>
    private bool ParsingAndPrecisionChecks(string value, out decimal dec)
    {
        if (!decimal.TryParse(value.Replace(_numberFormatInfoRepository.CurrencyGroupSeparator, string.Empty, StringComparison.Ordinal),
                System.Globalization.NumberStyles.Currency, _numberFormatInfoRepository.DefaultNumberFormatInfo, out dec))
        {
            return false;
        }

        // Non-breaking-space separators are removed only from the copy the regex checks; the
        // parsed value is unaffected.
        if (_numberFormatInfoRepository.CurrencyGroupSeparator.First().Equals(NonBreakingSpace))
        {
            value = value.Replace(_numberFormatInfoRepository.CurrencyGroupSeparator, string.Empty);
        }

        // The leading sign was already stripped, so the lower bound rejects text that
        // NumberStyles.Currency still parses as negative.
        return dec >= decimal.Zero && dec < _maxAllowedValue
               && Regex.IsMatch(value);
    }

    /// <summary>
    /// Text starting with 0, or with a group separator then 0, gets a 1 prepended so its leading
    /// zeros survive truncating and formatting. For example, "0.5" becomes "10.5" and the 1 is
    /// removed later.
    /// </summary>
    private bool HandleStartingZeros(ref string value)
    {
        if (!value.StartsWith(Zero) && !value.StartsWith(string.Format(SeparatorWithZeroFormat, _numberFormatInfoRepository.CurrencyGroupSeparator)))
        {
            return false;
        }

        //  PrepareValueToFormatting
        value = value.Insert(0, One);

        return true;
    }

    /// <summary>
    /// Strips one leading negative sign so parsing and the range check see a non-negative value,
    /// and the result flags that the sign must be restored.
    /// </summary>
    private bool AddIfNeededNegativeSignInTheEnd(ref string value)
    {
        if (!value.StartsWith(_numberFormatInfoRepository.NegativeSign))
        {
            return false;
        }

        //  handle case with negative number e.g.: -180.184
        value = value.Remove(0, 1);

        return true;
    }

    /// <summary>
    /// Drops a trailing separator when no decimal places are allowed. A lone separator is accepted
    /// as "0" plus the separator, and any other text continues unchanged.
    /// </summary>
    private bool CurrencyDecimalSeparatorChecks(ref string value, ref string formatted)
    {
        if (!value.EndsWith(_numberFormatInfoRepository.CurrencyDecimalSeparator))
        {
            return false;
        }

        if (MaxDecimalPlaces == 0)
        {
            value = value.Remove(value.Length - 1);
        }
        else if (value.Length == 1)
        {
            formatted = string.Format(ZeroAndSeparator, _numberFormatInfoRepository.CurrencyDecimalSeparator);
            return true;
        }

        return false;
    }

    /// <summary>
    /// A true result stops AllowTextChanges with allowTextChanges as its answer. Empty text is
    /// accepted, any negative sign is rejected when negatives are off, and a lone negative sign is
    /// accepted as is when they are on.
    /// </summary>
    private bool PreliminaryChecks(string value, ref string formatted, out bool allowTextChanges)
    {
        allowTextChanges = false;
        if (string.IsNullOrEmpty(value))
        {
            allowTextChanges = true;
            return true;
        }

        if (!AllowNegativeValues && value.Contains(_numberFormatInfoRepository.NegativeSign))
        {
            return true;
        }

        if (!AllowNegativeValues || !value.Equals(_numberFormatInfoRepository.NegativeSign))
        {
            return false;
        }

        formatted = value;
        allowTextChanges = true;
        return true;
    }

    private bool StartsWithIrrelevantChars(string text)
    {
        return !string.IsNullOrEmpty(text) && (
            text.StartsWith(Zero) || text.StartsWith(_numberFormatInfoRepository.CurrencyGroupSeparator, StringComparison.Ordinal));
    }

    private bool IsNullCase(string value)
    {
        return value == _numberFormatInfoRepository.NumberDecimalSeparator || value == _numberFormatInfoRepository.NegativeSign || string.IsNullOrEmpty(value);
    }

    /// <summary>
    /// Any character other than '0' counts, so "00" gives false and "05" gives true.
    /// </summary>
    private static bool HasSomeMeaningfulDigits(string fractionalPart)
    {
        return fractionalPart.Replace(Zero, string.Empty).Length > 0;
    }
}
