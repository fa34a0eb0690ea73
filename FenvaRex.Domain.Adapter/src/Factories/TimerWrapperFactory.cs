/*
 * Defines an ITimerWrapperFactory with no fields and an empty parameterless constructor marked
 * NoInlining.
 */
namespace FenvaRex.Domain.Adapter.Factories
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Adapter.Factories.Interfaces;
    using FenvaRex.Domain.Adapter.Helpers;

    public class TimerWrapperFactory : ITimerWrapperFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimerWrapperFactory()
        {
        }
    }
}
