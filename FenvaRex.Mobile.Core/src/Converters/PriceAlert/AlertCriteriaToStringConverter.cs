/*
 * Turns a price alert criterion into its localized above or below text.
 */
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.PriceAlert
{
	public class AlertCriteriaToStringConverter : MvxValueConverter<AlertCriterion, string>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AlertCriteriaToStringConverter()
		{
		}

		/// <summary>
		/// Takes its strings straight from StaticLocalizedStrings, so the class needs no injected
		/// provider.
		/// </summary>
		protected override string Convert(AlertCriterion value)
		{
			switch (value)
			{
				case FenvaRex.Domain.Enums.AlertCriterion.AtOrAbove:
					return FenvaRex.Mobile.Core.Services.Localization.Dynamic.StaticLocalizedStrings.PriceAlertAlertCriteriaToStringConverterIsAbove;
				case FenvaRex.Domain.Enums.AlertCriterion.AtOrBelow:
					return FenvaRex.Mobile.Core.Services.Localization.Dynamic.StaticLocalizedStrings.PriceAlertAlertCriteriaToStringConverterIsBelow;
				// Criterion values other than AtOrAbove and AtOrBelow give an empty string.
				default:
					return string.Empty;
			}
		}
	}
}
