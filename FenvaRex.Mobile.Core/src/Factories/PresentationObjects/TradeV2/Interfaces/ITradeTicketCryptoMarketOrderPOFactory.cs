/*
 * Declares a factory for a trade ticket's crypto market-order presentation object; unlike the
 * cash-equity factories it takes a market-direction selection object instead of a market, plus the
 * isSelected flag.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces
{
    public interface ITradeTicketCryptoMarketOrderPOFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeTicketCryptoMarketOrderPO Create(IMarketDirectionSelectionPO marketDirectionSelectionPO, bool isSelected);
    }
}
