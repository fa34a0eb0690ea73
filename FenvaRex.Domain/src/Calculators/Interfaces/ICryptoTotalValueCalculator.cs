namespace FenvaRex.Domain.Calculators.Interfaces
{
    /// <summary>
    /// The total value of a crypto holding.
    /// </summary>
    public interface ICryptoTotalValueCalculator : ITotalValueCalculator
    {
    }
}
