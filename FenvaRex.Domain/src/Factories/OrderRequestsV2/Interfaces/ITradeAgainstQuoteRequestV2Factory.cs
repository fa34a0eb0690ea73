namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    #region


    #endregion

    /// <summary>
    /// Builds V2 trade-against-quote requests.
    /// </summary>
    public partial interface ITradeAgainstQuoteRequestV2Factory
    {
    }
}
