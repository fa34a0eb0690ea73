using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Concrete;
using FenvaRex.Domain.Models.DTOs;
using FenvaRex.Domain.Models.Interfaces.Concrete;
using FenvaRex.Domain.Models.Responses.Interfaces;
using FenvaRex.Domain.Responses;
using FenvaRex.Domain.Responses.Interfaces;
using FenvaRex.Endpoints.TradesAndOrders;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Turns a stop or limit order service reply into a domain response object. It has no
    /// constructor dependencies, so it can be created directly.
    /// </summary>
    public class StopLimitResponseFactory : IStopLimitResponseFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitResponseFactory()
        {
        }
    }
}
