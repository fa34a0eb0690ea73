namespace FenvaRex.Domain.Factories
{
    using System.Runtime.CompilerServices;

   
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;
    using FenvaRex.Domain.Values;

    /// <summary>
    /// Non-DMA counterpart of DMAOrderFactory. It takes the same dependencies except the DMA order
    /// ID service.
    /// </summary>
    public class OrderFactory : IOrderFactory
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IDistanceAwayCalculatorFactory _distanceAwayCalculatorFactory;
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly ITaskFactory _taskFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderFactory(
            IFormattedDecimalFactory formattedDecimalFactory,
            IDistanceAwayCalculatorFactory distanceAwayCalculatorFactory,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
         
        }
    }
}
