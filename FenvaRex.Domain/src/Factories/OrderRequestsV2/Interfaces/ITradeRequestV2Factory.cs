namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    #region


    #endregion

    /// <summary>
    /// Builds V2 trade requests from DTOs.
    /// </summary>
    public partial interface ITradeRequestV2Factory
    {
    }
}
