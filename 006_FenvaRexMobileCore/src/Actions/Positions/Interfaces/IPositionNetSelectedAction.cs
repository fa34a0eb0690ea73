using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Positions.Interfaces
{
    /// <summary>
    /// What callers of PositionNetSelectedAction use of it.
    /// </summary>
    public interface IPositionNetSelectedAction : IGuardedDataContextAction<IPositionsViewModel, IPositionsAggregatePO>
    {
    }
}
