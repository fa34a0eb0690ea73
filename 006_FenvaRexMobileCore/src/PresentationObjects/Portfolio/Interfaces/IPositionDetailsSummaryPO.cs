using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    /// <summary>
    /// Transaction summary backed by an aggregate of positions.
    /// </summary>
    public interface IPositionDetailsSummaryPO : ITransactionSummaryPOBase
    {
        IPositionsAggregatePO PositionsAggregatePO { get; }
    }
}
