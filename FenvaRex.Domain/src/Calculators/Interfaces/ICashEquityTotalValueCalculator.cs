namespace FenvaRex.Domain.Calculators.Interfaces
{
    /// <summary>
    /// The total value of a cash equity holding.
    /// </summary>
    public interface ICashEquityTotalValueCalculator : ITotalValueCalculator
    {
    }
}
