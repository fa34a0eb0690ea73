namespace FenvaRex.Domain.Factories.OrderRequestsV2
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;

    #endregion

    /// <summary>
    /// Builds V2 requests that cancel a stop or limit order. It has no constructor dependencies and
    /// uses no DTO input.
    /// </summary>
    public class StopLimitOrderCancelRequestV2Factory : IStopLimitOrderCancelRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitOrderCancelRequestV2Factory()
        {
        }
    }
}
