using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What placing a trade came to: the request sent and the server's order, if it answered.
    /// </summary>
    public interface ITradeResponse
    {
        ITradeRequest Request { get; }

        ITradeOrder TradeOrder { get; }

        /// <summary>
        /// Throws when the server answered with an order it did not accept.
        /// </summary>
        void ThrowIfAnyOrderProcessingException();
    }
}
