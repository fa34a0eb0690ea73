using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using NLog;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Builds trade requests from DTOs for the place-order endpoint. It has no constructor
    /// dependencies, so it can be created directly.
    /// </summary>
    public class TradeRequestFactory : ITradeRequestFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeRequestFactory()
        {

        }
    }
}
