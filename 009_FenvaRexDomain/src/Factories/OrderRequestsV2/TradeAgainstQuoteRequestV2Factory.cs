namespace FenvaRex.Domain.Factories.OrderRequestsV2
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;

    #endregion

    /// <summary>
    /// Builds V2 requests that trade against a quote already received, using a DTO for the
    /// trades-and-orders endpoint. It has no constructor dependencies.
    /// </summary>
    public class TradeAgainstQuoteRequestV2Factory : ITradeAgainstQuoteRequestV2Factory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeAgainstQuoteRequestV2Factory()
        {
        }
    }
}
