namespace FenvaRex.Domain.Factories.OrderRequestsV2
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;

    #endregion

    /// <summary>
    /// Builds V2 requests that create a stop or limit order from a DTO for the trades-and-orders
    /// endpoint. It has no constructor dependencies.
    /// </summary>
    public class StopLimitOrderCreateRequestV2Factory : IStopLimitOrderCreateRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitOrderCreateRequestV2Factory()
        {
        }
    }
}
