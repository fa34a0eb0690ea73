/*
 * Keeps a regex for decimal input in step with a maximum number of decimal places and whether a
 * leading minus is allowed: the constructor and both setters rebuild it through UpdateRegex, while
 * the private helpers put a number string together in a StringBuilder from its sign, integer part
 * and digits.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Mobile.Core.Helpers
{
	public class DecimalFieldFormatterHelper
	{
		readonly INumberFormatInfoRepository _numberFormatInfoRepository;

		int _maxDecimalPlaces;
		bool _allowNegativeValues;

		Regex _regex;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DecimalFieldFormatterHelper(
			INumberFormatInfoRepository numberFormatInfoRepository,
			int maxDecimalPlaces,
			bool allowNegativeValues)
		{
			_numberFormatInfoRepository = numberFormatInfoRepository;
			_maxDecimalPlaces = maxDecimalPlaces;
			_allowNegativeValues = allowNegativeValues;

			UpdateRegex();
		}

		public int MaxDecimalPlaces
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// An unchanged value returns early so the regex is not rebuilt.
				if(_maxDecimalPlaces == value)
				{
					return;
				}

				_maxDecimalPlaces = value;
				UpdateRegex();
			}
		}

		public bool AllowNegativeValues
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if(_allowNegativeValues == value)
				{
					return;
				}

				_allowNegativeValues = value;
				UpdateRegex();
			}
		}

		Regex Regex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => _regex = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateRegex()
		{
			// The repository's decimal separator goes into the lookahead as it stands; with 2
			// places and separator ".", "12.5" matches and "12.345" does not, and only the
			// negative form accepts "-12.5".
			var currentRegexText = _allowNegativeValues
				? $@"^-?(?=\d|{_numberFormatInfoRepository.NumberDecimalSeparator})[0-9]*\.?[0-9]{{0,{_maxDecimalPlaces}}}$"
				: $@"^(?=\d|{_numberFormatInfoRepository.NumberDecimalSeparator})[0-9]*\.?[0-9]{{0,{_maxDecimalPlaces}}}$";
			Regex = new Regex(currentRegexText);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void AppendNegativeSignToStartIfNeeded(bool addNegativeSign, StringBuilder decimalPartStringBuilder)
		{
			if(addNegativeSign)
			{
				decimalPartStringBuilder.Insert(0, "-");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void RemoveFirstDigitsIfOriginalStringStartedWithZero(bool handleStartingZeros, StringBuilder decimalPartStringBuilder)
		{
			// Drops one leading zero only when another digit follows: "05" becomes "5", while
			// "0.5" and "0" stay as they are.
			if(handleStartingZeros && decimalPartStringBuilder.Length > 1 && decimalPartStringBuilder[0] == '0' &&
				char.IsDigit(decimalPartStringBuilder[1]))
			{
				decimalPartStringBuilder.Remove(0, 1);
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		void AppendDecimalPartIfExist(string value, StringBuilder decimalPartStringBuilder)
		{
			int indexOfDecimalSeperator = value.IndexOf(_numberFormatInfoRepository.NumberDecimalSeparator);
			// The index must be above zero, so a separator in first place, as in ".5", counts as
			// no decimal part.
			bool isDecimalPartExist = indexOfDecimalSeperator > 0;
			if(isDecimalPartExist)
			{
				// Both inserts go at index zero, so the integer part ends up before the separator:
				// value "12.34" with builder "34" gives "12.34".
				decimalPartStringBuilder.Insert(0, _numberFormatInfoRepository.NumberDecimalSeparator);
				decimalPartStringBuilder.Insert(0, value.Substring(0, indexOfDecimalSeperator));
			}
		}
	}
}
