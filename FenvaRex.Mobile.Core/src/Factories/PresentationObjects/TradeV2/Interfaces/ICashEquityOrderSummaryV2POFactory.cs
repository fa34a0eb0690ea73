namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces
{
    /// <summary>
    /// Builds the cost summary presentation objects of cash-equity orders.
    /// </summary>
    public interface ICashEquityOrderSummaryV2POFactory
    {
        FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces.ICashEquityOrderSummaryV2PO Create();
    }
}
