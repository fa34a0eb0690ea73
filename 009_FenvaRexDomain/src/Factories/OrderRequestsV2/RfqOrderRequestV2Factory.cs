namespace FenvaRex.Domain.Factories.OrderRequestsV2
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;

    #endregion

    /// <summary>
    /// Builds V2 request-for-quote order requests from DTOs for the trades-and-orders endpoint. It
    /// has no constructor dependencies.
    /// </summary>
    public class RfqOrderRequestV2Factory : IRfqOrderRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RfqOrderRequestV2Factory()
        {
        }
    }
}
