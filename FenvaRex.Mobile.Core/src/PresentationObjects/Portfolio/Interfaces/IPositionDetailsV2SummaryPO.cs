/*
 * Extends the position details summary with a title and formatted text for a total value, and also
 * requires the ISubscriber contract.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    public interface IPositionDetailsV2SummaryPO : IPositionDetailsSummaryPO, ISubscriber
    {
        string TotalValueTitle { get; }

        string TotalValueFormatted { get; }
    }
}
