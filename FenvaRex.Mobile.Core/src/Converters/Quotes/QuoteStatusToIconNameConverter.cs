/*
 * Declares a QuoteStatus-to-icon-name converter with only a constructor, so Convert comes from the
 * MvxValueConverter base.
 */
using FenvaRex.Domain.Enums;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Quotes
{
	public class QuoteStatusToIconNameConverter : MvxValueConverter<QuoteStatus, String>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public QuoteStatusToIconNameConverter()
		{
		}
	}
}
