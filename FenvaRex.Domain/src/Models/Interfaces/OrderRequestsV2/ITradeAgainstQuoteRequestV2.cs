/*
 * Trades against an existing quote, named by its long QuoteId, at a given trigger price, with the
 * RFQ base's execution policy.
 */
namespace FenvaRex.Domain.Models.Interfaces.OrderRequestsV2
{
    using Base;

    public interface ITradeAgainstQuoteRequestV2 :
        IRfqOrderRequestV2Base
    {
        long QuoteId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        decimal TriggerPrice { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
