/*
 * Both methods take the same positions aggregate and NFA flag and return a position details
 * summary. The second method serves the V2 details screen.
 */
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces
{
    /// <summary>
    /// The summaries of the portfolio's details screens.
    /// </summary>
    public interface ITransactionSummaryPOPortfolioFactory
    {
        IPositionDetailsSummaryPO CreateForPositionDetails(IPositionsAggregate positionsAggregate, bool isNfaUser);

        IPositionDetailsSummaryPO CreateForV2PositionDetails(IPositionsAggregate positionsAggregate, bool isNfaUser);
    }
}
