namespace FenvaRex.Domain.Factories.OrderRequestsV2
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;

    #endregion

    /// <summary>
    /// Builds V2 trade requests from DTOs for the place-order endpoint. It has no constructor
    /// dependencies, so it can be created directly.
    /// </summary>
    public class TradeRequestV2Factory : ITradeRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeRequestV2Factory()
        {
        }
    }
}
