namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    #region


    #endregion

    /// <summary>
    /// Builds V2 request-for-quote order requests.
    /// </summary>
    public partial interface IRfqOrderRequestV2Factory
    {
    }
}
