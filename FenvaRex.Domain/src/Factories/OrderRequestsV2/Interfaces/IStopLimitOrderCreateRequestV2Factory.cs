namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    #region

    using System.Diagnostics.CodeAnalysis;

    #endregion

    /// <summary>
    /// Builds V2 stop or limit order create requests from DTOs.
    /// </summary>
    public partial interface IStopLimitOrderCreateRequestV2Factory
    {
    }
}
