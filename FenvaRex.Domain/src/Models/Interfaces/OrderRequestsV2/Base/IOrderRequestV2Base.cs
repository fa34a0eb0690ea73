/*
 * Common base of the V2 order requests: each carries its market, a request type and a Guid
 * transaction id.
 */
namespace FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base
{
    using System;
    using FenvaRex.Domain.Enums;

    public interface IOrderRequestV2Base : IMarketHolder
    {
        RequestType RequestType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }

        Guid TransactionId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; }
    }
}
