/*
 * Static class that keeps one process-wide, thread-safe map from a string name to a SampleAction,
 * created once when the class is first used.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Domain.Adapter.Factories.Interfaces;

namespace FenvaRex.Mobile.Core.Orchestrators
{
    public static class SampledActionsOrchestrator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async Task TrackAction(
            string name,
            Action action,
            ITimerWrapperFactory timerWrapperFactory,
            int throttlingDelayMs = 1000,
            bool isThrottling = false)
        {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SampledActionsOrchestrator() {}

        /// <summary>
        /// ConcurrentDictionary lets callers on different threads read and add entries without a
        /// lock of their own.
        /// </summary>
        private static readonly ConcurrentDictionary<string, SampleAction> Actions = new ConcurrentDictionary<string, SampleAction>();
    }
}
