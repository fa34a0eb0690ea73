/*
 * Shows the title of a trade error presentation object by returning its Title property unchanged.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
	public class TradeErrorToTitleConverter : MvxValueConverter<ITradeErrorPO, String>
     {
         [MethodImpl(MethodImplOptions.NoInlining)]
         public TradeErrorToTitleConverter(
         )
         {
         }
 
         protected override String Convert(ITradeErrorPO value)
         {
             return value.Title;
         }
     }
}
