using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces
{
    /// <summary>
    /// What a single position row and a market's group of positions share: the market, and a
    /// subscription to its changes.
    /// </summary>
    public interface IPositionPOBase : IPOBase, IMarketHolder, ISubscriber
    {
    }
}
