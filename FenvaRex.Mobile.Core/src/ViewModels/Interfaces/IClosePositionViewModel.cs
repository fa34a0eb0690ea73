using System.Collections.Generic;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
    /// <summary>
    /// The close-position screen, as its commands and actions see it.
    /// </summary>
    public interface IClosePositionViewModel : IChartContainerViewModelBase
    {
        IPositionsAggregate PositionsAggregate { get; set; }

        /// <summary>
        /// The held positions the screen was opened to close.
        /// </summary>
        IList<IPosition> PositionsToClose { get; }

        IList<IPositionPO> KnockoutPositions { get; set; }

        decimal? QuantityToClose { get; set; }

        string Error { get; set; }

        bool IsBusy { get; set; }

        /// <summary>
        /// The close quote shown, while it can be accepted.
        /// </summary>
        QuoteChange Quote { get; set; }

        QuoteStatus QuoteCurrentStatus { get; set; }

        bool IsQuotingInProgress { get; set; }

        bool IsRequestSent { get; set; }

        string QuoteExpirationTime { get; set; }

        void CancelQuote();

        /// <summary>
        /// The close's progress goes once the close is answered, unless an error is shown.
        /// </summary>
        void HideClosePositionProgressIfNotErrored();

        /// <summary>
        /// A close that failed leaves the screen idle with its quote used up.
        /// </summary>
        void HandleClosingPositionFailure();
    }
}
