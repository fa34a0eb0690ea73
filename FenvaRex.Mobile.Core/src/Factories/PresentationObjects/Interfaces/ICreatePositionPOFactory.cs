using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces
{
    /// <summary>
    /// Builds the position row a trade confirmation shows.
    /// </summary>
    public interface ICreatePositionPOFactory
    {
        PositionPOAdapter Create(IOrderWithContractModel transaction, IAssociatedPositionsPO associatedPositionsPO, bool nfaPositionVisible);
    }
}
