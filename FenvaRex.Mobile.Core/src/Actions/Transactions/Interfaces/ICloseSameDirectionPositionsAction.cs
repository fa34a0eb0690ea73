using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of CloseSameDirectionPositionsAction use of it (the close-request failure handler names it as the action it handles).
    /// </summary>
    public interface ICloseSameDirectionPositionsAction : IClosePositionsActionBase<SameDirectionClosePositionResponse>
    {
        /// <summary>
        /// Closes the positions set on the action.
        /// </summary>
        Task<Result<SameDirectionClosePositionResponse>> CloseSameDirectionPositionAsync(CancellationToken cancellationToken = default);
    }
}
