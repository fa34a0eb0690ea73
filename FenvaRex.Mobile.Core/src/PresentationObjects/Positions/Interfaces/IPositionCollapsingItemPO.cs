using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces
{
    /// <summary>
    /// The header row over a market's group of positions.
    /// </summary>
    public interface IPositionCollapsingItemPO : IPOBase
    {
        IPositionsAggregatePO Aggregate { get; }
    }
}
