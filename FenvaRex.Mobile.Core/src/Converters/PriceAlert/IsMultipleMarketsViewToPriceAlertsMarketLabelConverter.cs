/*
 * Maps a Boolean flag to a market label for the price alerts screen. For both true and false, the
 * label returned is an empty string.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.PriceAlert
{
	public class IsMultipleMarketsViewToPriceAlertsMarketLabelConverter : MvxValueConverter<Boolean, String>,
                                                                       IInjector<ILocalizationProvider>
   {
       /// <summary>
       /// Holds the provider given by Inject; Convert builds its label without it.
       /// </summary>
       private ILocalizationProvider _localizationProvider;
       
       [MethodImpl(MethodImplOptions.NoInlining)]
       public void Inject(ILocalizationProvider service)
       {
           _localizationProvider = service;
       }
       
       [MethodImpl(MethodImplOptions.NoInlining)]
       public IsMultipleMarketsViewToPriceAlertsMarketLabelConverter(
       )
       {
       }
       
       /// <summary>
       /// The flag's value does not change the result.
       /// </summary>
       protected override String Convert(Boolean value)
       {
           string marketLabel = String.Empty;

           return marketLabel;
       }
   }
}
