using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;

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
