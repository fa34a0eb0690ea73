using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Factories
{
    /// <summary>
    /// Builds positions from trading-account replies. Each position gets a P&amp;L calculator from
    /// the calculator factory, formatted decimals, money values, and the time-span and task
    /// providers.
    /// </summary>
    public class PositionFactory : IPositionFactory
    {
        private readonly IPositionPnLCalculatorFactory _positionPnLCalculatorFactory;

        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        private readonly IMoneyFactory _moneyFactory;

        private readonly ITimeSpanProvider _timeSpanProvider;

        private readonly ITaskFactory _taskFactory;

        /// <summary>
        /// The P&amp;L calculator factory picks the calculator for each position. The
        /// formatted-decimal and money factories shape the displayed values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionFactory(IPositionPnLCalculatorFactory positionPnLCalculatorFactory,
            IFormattedDecimalFactory formattedDecimalFactory,IMoneyFactory moneyFactory, ITimeSpanProvider timeSpanProvider, ITaskFactory taskFactory)
        {
          
        }
    }
}
