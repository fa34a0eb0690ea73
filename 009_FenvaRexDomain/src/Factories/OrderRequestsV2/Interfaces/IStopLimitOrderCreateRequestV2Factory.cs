namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using FenvaRex.Domain.Models.DTOs;
    using FenvaRex.Domain.Models.Interfaces.Concrete.OrderRequestsV2;
    using FenvaRex.Endpoints.TradesAndOrders;

    #endregion

    /// <summary>
    /// Builds V2 stop or limit order create requests from DTOs.
    /// </summary>
    public interface IStopLimitOrderCreateRequestV2Factory
    {
    }
}
