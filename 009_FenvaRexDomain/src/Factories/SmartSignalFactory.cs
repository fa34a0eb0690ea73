using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using NLog;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Builds smart signals from smart-signal replies. It uses formatted decimals for signal levels
    /// and a distance-away calculator for the gap to market, plus time-span and task providers.
    /// </summary>
    public class SmartSignalFactory : ISmartSignalFactory
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        private readonly IDistanceAwayCalculatorFactory _distanceAwayCalculatorFactory;

        private readonly ITimeSpanProvider _timeSpanProvider;

        private readonly ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalFactory(IFormattedDecimalFactory formattedDecimalFactory, IDistanceAwayCalculatorFactory distanceAwayCalculatorFactory, ITimeSpanProvider timeSpanProvider, ITaskFactory taskFactory)
        {
        }
    }
}
