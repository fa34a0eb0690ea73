namespace FenvaRex.Domain.Factories.OrderRequestsV2
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;

    #endregion

    /// <summary>
    /// Builds V2 requests that change an existing stop or limit order, using a DTO for the
    /// trades-and-orders endpoint. It has no constructor dependencies.
    /// </summary>
    public class StopLimitOrderUpdateRequestV2Factory : IStopLimitOrderUpdateRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitOrderUpdateRequestV2Factory()
        {
        }
    }
}
