using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects
{
    public partial class TransactionSummaryPOFactory
    {
        /// <summary>
        /// The summary of the position details screen, on a page of its own.
        /// </summary>
        public IPositionDetailsSummaryPO CreateForPositionDetails(IPositionsAggregate positionsAggregate, bool isNfaUser)
        {
            return new PositionDetailsSummaryPO(positionsAggregate, false);
        }
    }
}
