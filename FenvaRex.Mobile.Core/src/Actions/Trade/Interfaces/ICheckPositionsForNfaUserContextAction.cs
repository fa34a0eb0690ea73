using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of CheckPositionsForNfaUserContextAction use of it.
    /// </summary>
    public interface ICheckPositionsForNfaUserContextAction : IGuardedDataContextAction<IAssociatedPositionsPO, INfaUserTransactionProperties>
    {
    }
}
