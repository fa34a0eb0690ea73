/*
 * Abstracts creating timer wrappers from a double interval value.
 */
using SOLRIRO.Shared.Abstractions.Timers;

namespace FenvaRex.Domain.Adapter.Factories.Interfaces;

public interface ITimerWrapperFactory
{
    ITimerWrapper Create(double interval);
}
