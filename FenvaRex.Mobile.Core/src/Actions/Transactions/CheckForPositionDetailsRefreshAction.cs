/*
 * Guarded action bound to a position details view model, taking a long and yielding a bool; the
 * constructor only stores the positions repository it receives, without a null check.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class CheckForPositionDetailsRefreshAction : GuardedDataContextResultAction<IPositionDetailsViewModelBase, long, bool>, ICheckForPositionDetailsRefreshAction
    {
        private readonly IPositionsRepository _positionsRepository;

        public CheckForPositionDetailsRefreshAction(IPositionsRepository positionsRepository)
        {
            _positionsRepository = positionsRepository;
        }
    }
}
