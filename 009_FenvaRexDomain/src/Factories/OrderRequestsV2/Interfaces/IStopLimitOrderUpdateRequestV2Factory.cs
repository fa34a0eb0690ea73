namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    #region

    using FenvaRex.Domain.Models.DTOs;
    using FenvaRex.Domain.Models.Interfaces.Concrete.OrderRequestsV2;
    using FenvaRex.Endpoints.TradesAndOrders;

    #endregion

    /// <summary>
    /// Builds V2 stop or limit order update requests.
    /// </summary>
    public interface IStopLimitOrderUpdateRequestV2Factory
    {
    }
}
