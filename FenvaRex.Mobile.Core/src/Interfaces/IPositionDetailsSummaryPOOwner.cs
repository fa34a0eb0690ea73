using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Interfaces
{
    /// <summary>
    /// A position details screen, owner of the position's summary.
    /// </summary>
    public interface IPositionDetailsSummaryPOOwner : ITransactionSummaryPOOwnerBase<IPositionDetailsSummaryPO>
    {
    }
}
