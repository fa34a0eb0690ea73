using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Uses the same shared single-instance registration as the knockout level calculator, so it
    /// must stay stateless.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class MarketOpeningTimeCalculator : IMarketOpeningTimeCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketOpeningTimeCalculator()
        {
        }
    }
}
