namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Outcome of a trade simulation; check IsSuccessful before using the amounts.
    /// </summary>
    public interface ITradeSimulation
    {       
        Money MarginRequired { get; }
        Money PipPoint { get; }
        decimal AdjustValue { get; }

        bool IsSuccessful { get; }

        /// <summary>
        /// The status of the signal the trade comes from; None when it comes from none.
        /// </summary>
        Domain.Enums.SignalStatus SignalStatus { get; }

        /// <summary>
        /// Whether the server requoted the price; None when the simulation is of the price asked.
        /// </summary>
        Domain.Enums.RequoteResult RequoteResult { get; }

        /// <summary>
        /// False when a currency rate the simulation converts with was missing.
        /// </summary>
        bool HasAllRates { get; }

        /// <summary>
        /// Why the simulation failed; null when it did not.
        /// </summary>
        string Error { get; }

        /// <summary>
        /// The simulated trade: its type, margin and stake.
        /// </summary>
        TradeSimulationDetails TradeDetails { get; }
    }
}
