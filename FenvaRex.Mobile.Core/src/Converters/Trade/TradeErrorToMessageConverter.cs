/*
 * Shows the message of a trade error presentation object by returning its Message property
 * unchanged.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
	public class TradeErrorToMessageConverter : MvxValueConverter<ITradeErrorPO, String>
     {
         [MethodImpl(MethodImplOptions.NoInlining)]
         public TradeErrorToMessageConverter(
         )
         {
         }
 
         protected override String Convert(ITradeErrorPO value)
         {
             return value.Message;
         }
     }
}
