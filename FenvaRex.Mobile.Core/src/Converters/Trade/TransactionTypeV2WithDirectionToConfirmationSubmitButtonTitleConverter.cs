/*
 * Picks the submit button title for a V2 transaction type. Orders and notifications get localized
 * place-new text, and any other value gets an empty string.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Converters.Portfolio;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
	public class TransactionTypeV2WithDirectionToConfirmationSubmitButtonTitleConverter :
       MvxValueConverter<TransactionTypeV2, String>, IInjector<ILocalizationProvider>
   {
       /// <summary>
       /// Set by Inject; the titles in Convert come from StaticLocalizedStrings.
       /// </summary>
       private ILocalizationProvider _localizationProvider;
 
       [MethodImpl(MethodImplOptions.NoInlining)]
       public void Inject(ILocalizationProvider service)
       {
           _localizationProvider = service;
       }
 
       [MethodImpl(MethodImplOptions.NoInlining)]
       public TransactionTypeV2WithDirectionToConfirmationSubmitButtonTitleConverter(
       )
       {
       }
 
       /// <summary>
       /// Only the transaction type selects the title; the input carries nothing else.
       /// </summary>
       protected override String Convert(TransactionTypeV2 value)
       {
           switch (value)
           {
               case TransactionTypeV2.Order:
                   return StaticLocalizedStrings.OrderPlaceNewOrder;
               case TransactionTypeV2.Notification:
                   return StaticLocalizedStrings.OrderPriceNotificationPlaceNew;
               // Values other than Order and Notification give an empty title.
               default:
                   return String.Empty;
           }
       }
   }
}
