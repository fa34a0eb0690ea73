/*
 * Hands the aggregate and the total-value calculator to its base constructor unchanged. It adds no
 * state or logic of its own.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    public partial class CryptoPositionDetailsV2SummaryPO
    {
        public CryptoPositionDetailsV2SummaryPO(IPositionsAggregate positionsAggregate, ITotalValueCalculator totalValueCalculator)
            : base(positionsAggregate, totalValueCalculator)
        {
        }
    }
}
