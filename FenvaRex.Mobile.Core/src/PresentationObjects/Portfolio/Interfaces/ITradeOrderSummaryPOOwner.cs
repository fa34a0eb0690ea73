namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    /// <summary>
    /// A screen that shows the summary of the trade order it confirms.
    /// </summary>
    public interface ITradeOrderSummaryPOOwner
    {
        ITradeOrderSummaryPO TransactionSummaryPO { get; }
    }
}
