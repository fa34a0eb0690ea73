using System.Diagnostics.CodeAnalysis;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using NLog;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Turns trade-and-order replies into stop or limit order models. It has no constructor
    /// dependencies, so instances can be created directly.
    /// </summary>
    public class StopLimitOrderFactory : IStopLimitOrderFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopLimitOrderFactory()
        {

        }

    }
}
