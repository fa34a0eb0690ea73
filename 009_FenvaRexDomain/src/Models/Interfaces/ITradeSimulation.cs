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
    }
}
