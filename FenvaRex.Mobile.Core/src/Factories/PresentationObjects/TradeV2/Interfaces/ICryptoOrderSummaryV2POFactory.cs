using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces
{
    /// <summary>
    /// Builds the cost summary presentation objects of crypto orders.
    /// </summary>
    public interface ICryptoOrderSummaryV2POFactory
    {
        ICryptoOrderSummaryV2PO Create();
    }
}
