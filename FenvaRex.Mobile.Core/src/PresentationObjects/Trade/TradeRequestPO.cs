using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    /// <summary>
    /// A trade request as the trade messages hand it on.
    /// </summary>
    public class TradeRequestPO
    {
        public TradeRequestPO(ITradeRequest request)
        {
            Request = request;
        }

        public ITradeRequest Request { get; }
    }
}
