using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Turns trade-and-order replies into trade order models. It has no constructor dependencies,
    /// so it can be created directly.
    /// </summary>
    public class TradeOrderFactory : ITradeOrderFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeOrderFactory()
        {

        }
    }
}
