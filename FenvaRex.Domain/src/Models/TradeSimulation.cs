/*
 * Carries the result of a simulated trade (margin, pip value, an adjustment and a success flag),
 * plus optional init-only status values.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models
{
    public class TradeSimulation : ITradeSimulation
    {
        /// <summary>
        /// Empty is one shared instance built by the private constructor. Its IsSuccessful is
        /// false, its Error is "IsSuccessful", its AdjustValue is 0 and HasAllRates keeps its
        /// default of true.
        /// </summary>
        public static readonly ITradeSimulation Empty = new TradeSimulation();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeSimulation(bool isSuccessful, Money marginRequired, Money pipPoint, decimal adjustValue = 0)
        {
            this.MarginRequired = marginRequired;
            this.PipPoint = pipPoint;
            this.AdjustValue = adjustValue;
            this.IsSuccessful = isSuccessful;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TradeSimulation()
        {
        }

        public Money MarginRequired { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public Money PipPoint { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public decimal AdjustValue { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool IsSuccessful { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Domain.Enums.SignalStatus SignalStatus { get; init; } = Domain.Enums.SignalStatus.None;

        /// <summary>
        /// Error is the text "IsSuccessful" whenever the flag is false, and null otherwise.
        /// </summary>
        public string Error => IsSuccessful ? null : nameof(IsSuccessful);

        /// <summary>
        /// A simulated trade opens a position (or adds to one); its margin is the one required.
        /// </summary>
        public TradeSimulationDetails TradeDetails => _tradeDetails ??= new TradeSimulationDetails(MarginRequired);

        /// <summary>
        /// TradeDetails builds this on first read and reuses it afterward.
        /// </summary>
        private TradeSimulationDetails _tradeDetails;

        public Domain.Enums.RequoteResult RequoteResult { get; init; } = Domain.Enums.RequoteResult.None;

        public bool HasAllRates { get; init; } = true;
    }
}
