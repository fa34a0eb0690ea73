using FenvaRex.Domain.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    /// <summary>
    /// Crypto market order, with its own cost summary that is recomputed by CalculateOrderSummary.
    /// </summary>
    public partial interface ITradeTicketCryptoMarketOrderPO : ITradeTicketMarketOrderPO
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CalculateOrderSummary();
    }
}
