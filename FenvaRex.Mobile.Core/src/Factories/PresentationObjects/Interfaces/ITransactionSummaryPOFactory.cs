namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces
{
    /// <summary>
    /// The transaction summaries' factory.
    /// </summary>
    public interface ITransactionSummaryPOFactory : ITransactionSummaryPOPortfolioFactory
    {
    }
}
