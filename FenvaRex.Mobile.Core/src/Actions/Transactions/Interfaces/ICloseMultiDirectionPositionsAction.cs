using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.Commands.Base;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of CloseMultiDirectionPositionsAction use of it (the close-request failure handler names it as the action it handles).
    /// </summary>
    public interface ICloseMultiDirectionPositionsAction : IClosePositionsActionBase<MultiDirectionClosePositionResponse>
    {
        /// <summary>
        /// What is done to the screens on the way once the close is done.
        /// </summary>
        RouterResultChange RouterResultChange { set; }

        /// <summary>
        /// Whether the closed position carries a trailing stop.
        /// </summary>
        bool IsTrailingStop { set; }

        /// <summary>
        /// Closes the positions set on the action, both ways.
        /// </summary>
        Task<Result<MultiDirectionClosePositionResponse>> CloseMultiDirectionPositionAsync(CancellationToken cancellationToken = default);
    }
}
