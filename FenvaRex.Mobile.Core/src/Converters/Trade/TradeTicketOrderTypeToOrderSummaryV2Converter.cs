/*
 * Turns a trade ticket order type into its V2 order summary by asking the order type itself to
 * build the summary.
 */
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Trade
{
	public class TradeTicketOrderTypeToOrderSummaryV2Converter :
    MvxValueConverter<TradeTicketOrderTypePOBase, IOrderSummaryV2PO>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketOrderTypeToOrderSummaryV2Converter(
        )
        {
        }

        protected override IOrderSummaryV2PO Convert(TradeTicketOrderTypePOBase value)
        {
            // A null order type gives a null summary instead of calling ConvertToSummaryInfoPO.
            if (value != null)
            {
                return value.ConvertToSummaryInfoPO();
            }

            return null;
        }
    }

}
