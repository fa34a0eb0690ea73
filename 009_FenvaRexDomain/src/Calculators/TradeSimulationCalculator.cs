using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;
using NLog;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Brings together margin and pip or point value. CFD and spread-bet markets each have their
    /// own value calculator.
    /// </summary>
    public class TradeSimulationCalculator : ITradeSimulationCalculator
    {
        private readonly IMarginRequiredCalculator _marginRequiredCalculator;
        private readonly ICfdMarketPipPointValueCalculator _cfdMarketPipPointValueCalculator;
        private readonly ISpreadMarketPipPointValueCalculator _spreadMarketPipPointValueCalculator;

        /// <summary>
        /// Dependencies are stored unchecked, so a missing calculator only fails when that market
        /// type is simulated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeSimulationCalculator(IMarginRequiredCalculator marginRequiredCalculator, ICfdMarketPipPointValueCalculator cfdMarketPipPointValueCalculator, ISpreadMarketPipPointValueCalculator spreadMarketPipPointValueCalculator)
        {
            _marginRequiredCalculator = marginRequiredCalculator;
            _cfdMarketPipPointValueCalculator = cfdMarketPipPointValueCalculator;
            _spreadMarketPipPointValueCalculator = spreadMarketPipPointValueCalculator;
        }
    }
}
