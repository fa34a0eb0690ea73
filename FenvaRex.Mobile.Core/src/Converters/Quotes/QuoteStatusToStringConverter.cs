/*
 * Converts a quote status to display text and takes a localization provider through IInjector.
 * Every status converts to the same empty string.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Quotes
{
	public class QuoteStatusToStringConverter : MvxValueConverter<QuoteStatus, String>, IInjector<ILocalizationProvider>
	{
		/// <summary>
		/// Holds the provider given by Inject, or null before Inject runs.
		/// </summary>
		private ILocalizationProvider _localizationProvider;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Inject(ILocalizationProvider service)
		{
			_localizationProvider = service;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QuoteStatusToStringConverter()
		{
		}

		protected override String Convert(QuoteStatus value)
		{
			return string.Empty;
		}
	}
}
