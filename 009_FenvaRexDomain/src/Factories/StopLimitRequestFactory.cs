using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using NLog;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Builds stop or limit order requests from DTOs to send to the trades-and-orders endpoint. It
    /// has no constructor dependencies.
    /// </summary>
    public class StopLimitRequestFactory : IStopLimitRequestFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitRequestFactory()
        {
        }
    }
}
