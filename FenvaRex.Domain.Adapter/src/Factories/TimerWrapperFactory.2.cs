/*
 * Builds a new TimerWrapper with the given interval on each call, so no timer is shared between
 * callers.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Timers;
using SOLRIRO.Shared.Abstractions.Timers;

namespace FenvaRex.Domain.Adapter.Factories {
    public class TimerWrapperFactory : ITimerWrapperFactory {
        public ITimerWrapper Create(double interval) => new TimerWrapper(interval);
    }
}
