namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    #region


    #endregion

    /// <summary>
    /// Builds V2 stop or limit order cancel requests.
    /// </summary>
    public partial interface IStopLimitOrderCancelRequestV2Factory
    {
    }
}
