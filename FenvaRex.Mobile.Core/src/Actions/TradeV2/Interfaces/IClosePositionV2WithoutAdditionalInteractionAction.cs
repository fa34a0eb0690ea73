using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// What callers of ClosePositionV2WithoutAdditionalInteractionAction use of it.
    /// </summary>
    public interface IClosePositionV2WithoutAdditionalInteractionAction : IGuardedResultAction<IPosition, IPlaceOrderResponse>
    {
    }
}
