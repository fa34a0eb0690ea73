/*
 * Declares a Direction-to-string converter for price alert buy and sell text that accepts a
 * localization provider through IInjector. It has no Convert override, so conversion falls to the
 * MvxValueConverter base.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.PriceAlert
{
	public class DirectionToAlertBuySellStringConverter : MvxValueConverter<Direction, String>,
                                                         IInjector<ILocalizationProvider>
   {
       /// <summary>
       /// Holds the provider passed to Inject, or null until Inject runs.
       /// </summary>
       private ILocalizationProvider _localizationProvider;
       
       [MethodImpl(MethodImplOptions.NoInlining)]
       public void Inject(ILocalizationProvider service)
       {
           _localizationProvider = service;
       }
       
       [MethodImpl(MethodImplOptions.NoInlining)]
       public DirectionToAlertBuySellStringConverter(
       )
       {
       }
   }
}
