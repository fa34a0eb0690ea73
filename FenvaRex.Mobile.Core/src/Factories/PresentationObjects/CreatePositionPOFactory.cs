using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects
{
    /// <summary>
    /// The confirmation's position row: the submitted position mapped to its row (as the positions
    /// list maps it), the associated positions told the quantity, side and opening price it holds.
    /// An NFA user's row stands for the net position only when it is shown.
    /// </summary>
    public class CreatePositionPOFactory : ICreatePositionPOFactory
    {
        public PositionPOAdapter Create(IOrderWithContractModel transaction, IAssociatedPositionsPO associatedPositionsPO, bool nfaPositionVisible)
        {
            var position = transaction.Position;
            var positionPO = position.Adapt<IPositionPO>();
            positionPO.IsSinglePosition = !nfaPositionVisible;

            associatedPositionsPO.AssociatedQuantity = position.Quantity;
            associatedPositionsPO.SetQuoteDirection(position.Direction);
            if (position.OpenPrice != null)
                associatedPositionsPO.SetWeightedOpeningPrice(position.OpenPrice.Value);

            return new PositionPOAdapter(positionPO);
        }
    }
}
