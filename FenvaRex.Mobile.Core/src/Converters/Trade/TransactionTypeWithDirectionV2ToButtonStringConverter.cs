/*
 * Converts a transaction type with direction to a button title. Whatever value is bound, the title
 * returned is an empty string.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
	public class TransactionTypeWithDirectionV2ToButtonStringConverter : 
        MvxValueConverter<TransactionTypeWithDirectionV2, String>, 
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
       public TransactionTypeWithDirectionV2ToButtonStringConverter(
       )
       {
       }
       
       /// <summary>
       /// The bound value does not change the result.
       /// </summary>
       protected override String Convert(TransactionTypeWithDirectionV2 value)
       {
           string buttonTitle = String.Empty;

           return buttonTitle;
       }
   }
}
