using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Calculators
{
  /// <inheritdoc />
  public class AssociatedPositionsCalculator : IAssociatedPositionsCalculator
  {
    /// <summary>
    /// No state or dependencies are held.
    /// </summary>
    public AssociatedPositionsCalculator()
    {
    }
  }
}
