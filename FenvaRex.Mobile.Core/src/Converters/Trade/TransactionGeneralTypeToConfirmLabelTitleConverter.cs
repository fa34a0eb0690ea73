/*
 * Picks the confirm label title for a transaction. Orders, DMA orders and price notifications each
 * get their own localized text.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Localization;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
	public class TransactionGeneralTypeToConfirmLabelTitleConverter : MvxValueConverter<TransactionGeneralType, String>, IInjector<ILocalizationProvider>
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
         public TransactionGeneralTypeToConfirmLabelTitleConverter(
         )
         {
         }
 
         protected override String Convert(TransactionGeneralType value)
         {
             switch (value)
             {
                 case TransactionGeneralType.Order:
                     return StaticLocalizedStrings.OrderConfirmOrder;
                 // Dma has its own confirm string, separate from the plain order one.
                 case TransactionGeneralType.Dma:
                     return StaticLocalizedStrings.OrderDmaConfirmOrder;
                 // Notifications use the price notification confirm text.
                 case TransactionGeneralType.Notification:
                     return StaticLocalizedStrings.OrderPriceNotificationConfirmNotification;
                 // Any other value gives an empty title.
                 default:
                     return String.Empty;
             }
         }
     }
}
