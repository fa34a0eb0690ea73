namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    #region

    using FenvaRex.Domain.Models.DTOs;
    using FenvaRex.Domain.Models.Interfaces.Concrete.OrderRequestsV2;

    #endregion

    /// <summary>
    /// Builds V2 trade requests from DTOs.
    /// </summary>
    public interface ITradeRequestV2Factory
    {
    }
}
