using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    /// <summary>
    /// The cash-equity market order type of the trade ticket: sized in shares or by value, placed at the market's price while it is open.
    /// </summary>
    public interface ITradeTicketCashEquityMarketOrderPO : ITradeTicketCashEquityOrderTypePOBase, ITradeTicketMarketOrderPO, ISimulatableOrder, IMarketWorkingHoursPresenter
    {
        new decimal? Quantity { set; }

        new string QuantityHint { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IMarketStatusPO MarketStatusPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
