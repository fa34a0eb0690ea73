using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Base
{
    /// <summary>
    /// The order type as the V2 ticket shows it: the market's status where the order type does not trade in it, and
    /// the price a stop or limit order is placed at (a market order has none).
    /// </summary>
    public abstract partial class TradeTicketOrderTypePOBase : ITransactionTypeOrdersV2PO
    {
        private IMarketStatusPO _tradeTicketMarketStatusPO;

        public IMarketStatusPO TradeTicketMarketStatusPO
        {
            get => _tradeTicketMarketStatusPO;
            set => SetProperty(ref _tradeTicketMarketStatusPO, value);
        }

        TransactionTypeV2? ITransactionTypeOrdersV2PO.TransactionTypeV2 => TransactionType;

        decimal? ITransactionTypeOrdersV2PO.Price
        {
            get => (this as ITradeTicketCashEquityStopLimitOrderPOBase)?.Price;
            set
            {
                if (this is ITradeTicketCashEquityStopLimitOrderPOBase stopLimitOrder)
                {
                    stopLimitOrder.Price = value;
                }
            }
        }
    }
}
