/*
 * Declares a factory that builds the trade ticket's order-types presentation object from a
 * market-direction selection object, the same input the crypto market-order factory takes.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces
{
    public interface ITradeTicketOrderTypesPOFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeTicketOrderTypesPO Create(IMarketDirectionSelectionPO marketDirectionSelectionPO);
    }
}
