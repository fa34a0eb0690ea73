using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions.Interfaces
{
    /// <summary>
    /// What callers of PositionNetSelectedAction use of it.
    /// </summary>
    public interface IPositionNetSelectedAction : IGuardedDataContextAction<IPositionsViewModel, IPositionsAggregatePO>
    {
    }
}
