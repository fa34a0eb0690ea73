/*
 * Adds an execution policy to the V2 request base; the RFQ and trade-against-quote requests build
 * on it.
 */
namespace FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base
{
    using FenvaRex.Domain.Enums;

    public interface IRfqOrderRequestV2Base : IOrderRequestV2Base
    {
        ExecutionPolicyType ExecutionPolicyType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
