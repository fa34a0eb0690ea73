/*
 * Adds a crypto order summary to the market order PO, with a parameterless CalculateOrderSummary.
 */
using FenvaRex.Domain.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public partial interface ITradeTicketCryptoMarketOrderPO : ITradeTicketMarketOrderPO
    {
        ICryptoOrderSummaryV2PO OrderSummaryPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Takes no arguments, unlike ISimulatableOrder.CalculateOrderSummary, which needs a market
        /// and simulated data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CalculateOrderSummary();
    }
}
