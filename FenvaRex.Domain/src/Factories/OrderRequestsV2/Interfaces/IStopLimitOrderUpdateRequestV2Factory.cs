namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    #region


    #endregion

    /// <summary>
    /// Builds V2 stop or limit order update requests.
    /// </summary>
    public partial interface IStopLimitOrderUpdateRequestV2Factory
    {
    }
}
