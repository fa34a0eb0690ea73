namespace FenvaRex.Domain.Factories
{
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Factories.Interfaces;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Services.Interfaces;

    using Direction = Enums.Direction;
    using OrderType = Enums.OrderType;

    /// <summary>
    /// Builds DMA orders. The Direction and OrderType aliases above settle which of
    /// the clashing type names this file refers to.
    /// </summary>
    public class DMAOrderFactory : IDMAOrderFactory
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IDistanceAwayCalculatorFactory _distanceAwayCalculatorFactory;
        private readonly IDMAOrdersIDService _dmaOrdersIdService;
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly ITaskFactory _taskFactory;

        /// <summary>
        /// Uses the same time span provider and task factory pair as the other subscription-backed
        /// factories.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMAOrderFactory(
            IFormattedDecimalFactory formattedDecimalFactory,
            IDistanceAwayCalculatorFactory distanceAwayCalculatorFactory,
            IDMAOrdersIDService dmaOrdersIdService,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
           
        }
    }
}
