/*
 * Picks the confirm label title for a V2 transaction type. Only Order and Notification have text;
 * every other value yields an empty string.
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
	public class TransactionTypeV2ToConfirmLabelTitleConverter :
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
       public TransactionTypeV2ToConfirmLabelTitleConverter(
       )
       {
       }
 
       protected override String Convert(TransactionTypeV2 value)
       {
           // Unlike the general-type converter, this switch has no Dma case, so a value not listed
           // falls to the default.
           switch (value)
           {
               case TransactionTypeV2.Order:
                   return StaticLocalizedStrings.OrderConfirmOrder;
               // Notifications share the price notification confirm text with the general-type
               // converter.
               case TransactionTypeV2.Notification:
                   return StaticLocalizedStrings.OrderPriceNotificationConfirmNotification;
               default:
                   return String.Empty;
           }
       }
   }
}
