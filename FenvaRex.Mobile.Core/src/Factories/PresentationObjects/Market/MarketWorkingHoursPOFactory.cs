/*
 * Holds the timer factory and the market opening time calculator from which working hours
 * presentation objects are built. Both are set once in the constructor and kept in read-only
 * fields.
 */
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using SOLRIRO.Shared.Abstractions.Timers;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Market.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Market
{
    /// <summary>
    /// Working hours depend on the current time, so the calculator is paired with a timer that
    /// refreshes the opening state.
    /// </summary>
    public partial class MarketWorkingHoursPOFactory : IMarketWorkingHoursPOFactory
    {
        /// <summary>
        /// A factory is held here rather than a timer, so timers are made on demand instead of one
        /// timer being shared through this class.
        /// </summary>
        private readonly ITimerWrapperFactory _timerWrapperFactory;
        private readonly IMarketOpeningTimeCalculator _marketOpeningTimeCalculator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketWorkingHoursPOFactory(
            ITimerWrapperFactory timerWrapperFactory,
            IMarketOpeningTimeCalculator marketOpeningTimeCalculator)
        {
            _timerWrapperFactory = timerWrapperFactory;
            _marketOpeningTimeCalculator = marketOpeningTimeCalculator;
        }
    }
}
