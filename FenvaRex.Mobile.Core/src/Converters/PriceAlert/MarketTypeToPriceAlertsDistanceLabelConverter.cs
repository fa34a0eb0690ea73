/*
 * Converts a market presentation object to a distance label for price alerts. Null and non-null
 * markets alike yield an empty string.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Localization;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.PriceAlert
{
	public class MarketTypeToPriceAlertsDistanceLabelConverter : MvxValueConverter<IMarketPO, String>,
                                                              IInjector<ILocalizationProvider>
   {
       /// <summary>
       /// Holds the provider passed to Inject; Convert does not read it.
       /// </summary>
       private ILocalizationProvider _localizationProvider;
       
       [MethodImpl(MethodImplOptions.NoInlining)]
       public void Inject(ILocalizationProvider service)
       {
           _localizationProvider = service;
       }
       
       [MethodImpl(MethodImplOptions.NoInlining)]
       public MarketTypeToPriceAlertsDistanceLabelConverter(
       )
       {
       }
       
       protected override String Convert(IMarketPO value)
       {
           // A null market returns at once, before any member of the value is read.
           if (value == null)
           {
               return String.Empty;
           }

           // A present market also yields an empty label, so the result never depends on the
           // market's contents.
           return String.Empty;
       }
   }
}
