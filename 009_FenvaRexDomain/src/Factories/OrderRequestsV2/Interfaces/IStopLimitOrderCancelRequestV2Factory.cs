namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    #region

    using FenvaRex.Domain.Models.Interfaces.Concrete.OrderRequestsV2;

    #endregion

    /// <summary>
    /// Builds V2 stop or limit order cancel requests.
    /// </summary>
    public interface IStopLimitOrderCancelRequestV2Factory
    {
    }
}
